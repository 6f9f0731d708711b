<%@ Page Language="C#" Inherits="SignIn.LoginPage" %>
