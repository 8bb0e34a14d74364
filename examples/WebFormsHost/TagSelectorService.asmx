<%@ WebService Language="C#" Class="CMS.Taxonomy.TagSelectorService, CMS.Web" %>
