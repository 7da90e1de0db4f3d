<%@ Page Language="C#" AutoEventWireup="true" Inherits="Module_SystemApp_UserManage_Change" %>
