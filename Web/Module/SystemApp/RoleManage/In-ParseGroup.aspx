<%@ Page Language="C#" AutoEventWireup="true" Inherits="Module_SystemApp_RoleManage_In_ParseGroup" CodeFile="In-ParseGroup.aspx.cs" Debug="true" ContentType="text/html; charset=utf-8" %>
