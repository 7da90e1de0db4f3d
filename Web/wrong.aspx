<%@ Page Language="C#" AutoEventWireup="true" CodeFile="wrong.aspx.cs" Inherits="wrong" ContentType="text/html; charset=utf-8" %>
