<%@ Page Language="C#" AutoEventWireup="true" Inherits="Module_SystemApp_UserManage_Change" ContentType="text/html; charset=utf-8" %>
<form runat="server"></form>
