<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<KMS.Web.Views.Projects.ProjectViewModel>" %>
<!DOCTYPE html>
<html>
<head><title><%: Model.Name %></title></head>
<body>
  <h1>Project <%: Model.Name %></h1>
</body>
</html>
