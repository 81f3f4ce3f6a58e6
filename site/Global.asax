<%@ Application Inherits="ASP.global_asax" ClassName="GcmApplication" Language="C#" %>
