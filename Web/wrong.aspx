<%@ Page Language="C#" AutoEventWireup="true" CodeFile="wrong.aspx.cs" Inherits="wrong" %>
