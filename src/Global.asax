<%@ Application Inherits="evvotor.MvcApplication" %>
