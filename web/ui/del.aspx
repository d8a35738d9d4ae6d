<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_del" %>
