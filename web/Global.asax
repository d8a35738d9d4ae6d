<%@ Application ClassName="TorneRenApplication" Inherits="ASP.global_asax" Language="C#" %>
