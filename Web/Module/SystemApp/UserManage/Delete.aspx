<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Delete.aspx.cs" Inherits="Module_SystemApp_UserManage_Delete" ContentType="text/html; charset=utf-8" %>
<form runat="server"></form>
