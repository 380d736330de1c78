<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<System.Collections.Generic.IEnumerable<KMS.Web.Views.Projects.ProjectViewModel>>" %>
<!DOCTYPE html>
<html>
<head><title>My projects</title></head>
<body>
  <h1>My projects</h1>
  <ul>
  <% foreach (var project in Model) { %>
    <li><%: project.Name %></li>
  <% } %>
  </ul>
</body>
</html>
