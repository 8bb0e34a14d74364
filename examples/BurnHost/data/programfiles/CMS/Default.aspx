<%@ Page Language="C#" %>Hello
