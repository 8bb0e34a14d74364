<%@ Page Language="C#" Inherits="TestingPages_TestDesignFrameworkV8_components" EnableEventValidation="false" %>
<%@ Register TagPrefix="adm" Namespace="" Assembly="CMS.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Design framework components</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="manager" runat="server" />
    <adm:CMSAdminControls_UI_AdvancedPopupHandler ID="popupHandler" runat="server" />
    <cms:LocalizedHeading ID="LocalizedHeading1" runat="server" Level="4" />
    <cms:LocalizedHeading ID="AnchorMenu" runat="server" Level="4" />
    <cms:LocalizedHeading ID="LocalizedHeading3" runat="server" Level="4" />
    <adm:CMSAdminControls_UI_PageElements_AnchorDropup ID="AnchorDropup" runat="server" />
    <asp:Literal ID="ltlAnchorMenuTabHeading" runat="server" />
    <asp:Literal ID="ltlAnchorMenuHTML" runat="server" />
    <asp:Literal ID="ltlAnchorMenuAspnet" runat="server" />
    <cms:LocalizedHeading ID="AnchorMenuDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="AnchorMenuDescriptionContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="AnchorMenuDescriptionAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Breadcrumbs" runat="server" Level="4" />
    <cms:LocalizedHeading ID="BreadcrumbsDescriptionPattern" runat="server" Level="4" />
    <asp:Literal ID="ltlBreadcrumbsTabHeading" runat="server" />
    <asp:Literal ID="ltlBreadcrumbsHtml" runat="server" />
    <asp:Literal ID="ltlBreadcrumbsAspnet" runat="server" />
    <cms:LocalizedHeading ID="BreadcrumbsDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="BreadcrumbsContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Buttons" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonsBasics" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonsBasicsDescriptionPattern" runat="server" Level="4" />
    <cms:CMSButton ID="ButtonsBasicsBtnPrimary" runat="server" />
    <cms:CMSButton ID="ButtonsBasicsBtnDefault" runat="server" />
    <cms:CMSButton ID="ButtonsBasicsBtnDisabled" runat="server" />
    <asp:Literal ID="ButtonsBasicsTabHeading" runat="server" />
    <asp:Literal ID="ButtonsBasicsHtmlButtons" runat="server" />
    <asp:Literal ID="ButtonsBasicsAspnetButtons" runat="server" />
    <cms:LocalizedHeading ID="ButtonsBasicsDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonsBasicsDescriptionContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButttonIcon" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButttonIconDescriptionPattern" runat="server" Level="4" />
    <cms:CMSAccessibleButton ID="ButttonIcon1" runat="server" />
    <cms:CMSAccessibleButton ID="ButttonIcon2" runat="server" />
    <asp:Literal ID="ButttonIconTabHeading" runat="server" />
    <asp:Literal ID="ButttonIconHtmlButtons" runat="server" />
    <asp:Literal ID="ButttonIconAspnetButtons" runat="server" />
    <cms:LocalizedHeading ID="ButtonsIconDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonsIconDescriptionContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonsIconDescriptionAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="GridButtons" runat="server" Level="4" />
    <cms:LocalizedHeading ID="GridButtonsDescriptionPattern" runat="server" Level="4" />
    <cms:CMSGridActionButton ID="GridButtonsButton1" runat="server" />
    <cms:CMSGridActionButton ID="GridButtonsButton2" runat="server" />
    <cms:CMSGridActionButton ID="GridButtonsButton3" runat="server" />
    <cms:CMSGridActionButton ID="GridButtonsButton4" runat="server" />
    <asp:Literal ID="GridButtonsTabHeading" runat="server" />
    <asp:Literal ID="GridButtonsHtmlButtons" runat="server" />
    <asp:Literal ID="GridButtonsAspnetButtons" runat="server" />
    <cms:LocalizedHeading ID="GridButtonsDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="GridButtonsDescriptionContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="GridButtonsDescriptionAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonGroups" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonGroupsDescriptionPattern" runat="server" Level="4" />
    <cms:CMSButtonGroup ID="ButtonGroup" runat="server" />
    <asp:Literal ID="ButtonGroupsTabHeading" runat="server" />
    <asp:Literal ID="ButtonGroupsHtmlButtons" runat="server" />
    <asp:Literal ID="ButtonGroupsAspnetButtons" runat="server" />
    <cms:LocalizedHeading ID="ButtonGroupsDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ButtonGroupsDescriptionContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="MultipleActionButtons" runat="server" Level="4" />
    <cms:LocalizedHeading ID="MultipleActionButtonsDescriptionPattern" runat="server" Level="4" />
    <cms:CMSMoreOptionsButton ID="btnMoreOptions" runat="server" />
    <cms:CMSMoreOptionsButton ID="btnMoreOptionsDisabled" runat="server" />
    <asp:Literal ID="MultipleActionButtonsTabHeading" runat="server" />
    <asp:Literal ID="MultipleActionButtonsHtmlButtons" runat="server" />
    <asp:Literal ID="MultipleActionButtonsAspnetButtons" runat="server" />
    <cms:LocalizedHeading ID="MultipleActionButtonsDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="MultipleActionButtonsDescriptionAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="DropdownButtons" runat="server" Level="4" />
    <cms:LocalizedHeading ID="DropdownButtonsDescriptionPattern" runat="server" Level="4" />
    <cms:CMSToggleButton ID="btnToggle" runat="server" />
    <cms:CMSSelectableToggleButton ID="btnSelectableToggle" runat="server" />
    <asp:Literal ID="DropdownButtonsTabHeading" runat="server" />
    <asp:Literal ID="DropdownButtonsHtmlButtons" runat="server" />
    <asp:Literal ID="DropdownButtonsAspnetButtons" runat="server" />
    <cms:LocalizedHeading ID="DropdownButtonsDescriptionAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="DropdownButtonsDescriptionAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Dialog" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhDialogPattern" runat="server" Level="4" />
    <cms:CMSButton ID="btnDialogOpener" runat="server" />
    <asp:Literal ID="ltlDialogTabHeading" runat="server" />
    <asp:Literal ID="ltlDialogTabHtml" runat="server" />
    <asp:Literal ID="ltlDialogTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhDialogAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhDialogContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhForm" runat="server" Level="4" />
    <cms:LocalizedHeading ID="FormTextBox" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhTextBoxPattern" runat="server" Level="4" />
    <cms:BasicForm ID="formElem" runat="server" />
    <asp:Literal ID="ltlFormTextBoxTabHeading" runat="server" />
    <asp:Literal ID="ltlFormTextBoxTabHtml" runat="server" />
    <asp:Literal ID="ltlFormTextBoxTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="Icons" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhIconsPattern" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhIconsWithoutTextPattern" runat="server" Level="4" />
    <asp:Literal ID="ltlIconsWithoutTextTabHeading" runat="server" />
    <asp:Literal ID="ltlIconsWithoutTextTabHtml" runat="server" />
    <cms:LocalizedHeading ID="lhIconsWithTextPattern" runat="server" Level="4" />
    <asp:Literal ID="ltlIconsWithTextTabHeading" runat="server" />
    <asp:Literal ID="ltlIconsWithTextTabHtml" runat="server" />
    <cms:LocalizedHeading ID="lhIconsAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhIconsAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="List" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhListPattern" runat="server" Level="4" />
    <cms:CMSUpdatePanel ID="pnlListUpdate" runat="server"><ContentTemplate></ContentTemplate></cms:CMSUpdatePanel>
    <adm:CMSAdminControls_UI_UniGrid_UniGrid ID="gridElem" runat="server" TableName="COM_Order" Columns="OrderID, OrderStatusID, OrderTotalPrice" ExternalSourceColumn="OrderStatusID" ExternalSourceName="OrderStatus" />
    <asp:Panel ID="pnlFooter" runat="server" />
    <cms:CMSDropDownList ID="drpWhat" runat="server" />
    <cms:CMSDropDownList ID="drpAction" runat="server" />
    <cms:LocalizedButton ID="btnOk" runat="server" />
    <asp:Label ID="lblValidation" runat="server" />
    <asp:Literal ID="ltlListTabHeading" runat="server" />
    <asp:Literal ID="ltlListTabHtml" runat="server" />
    <asp:Literal ID="ltlListTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhListAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhListContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ListItemStates" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhListItemStatesAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ListSelectableRows" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhListSelectableRowsAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhListSelectableRowsAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ListPagination" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhListPaginationAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhListPaginationAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Toolbar" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhToolbarPattern" runat="server" Level="4" />
    <iframe id="frameToolbar" runat="server" src="iframeToolbar.aspx"></iframe>
    <asp:Literal ID="ltlToolbarTabHeading" runat="server" />
    <asp:Literal ID="ltlToolbarTabAspnet" runat="server" />
    <asp:Literal ID="ltlToolbarTabHtml" runat="server" />
    <cms:LocalizedHeading ID="lhToolbarAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhToolbarContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Tooltips" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhTooltipPattern" runat="server" Level="4" />
    <cms:LocalizedLabel ID="spanScreenReader" runat="server" />
    <cms:CMSIcon ID="imgHelp" runat="server" />
    <asp:Literal ID="ltlTooltipTabHeading" runat="server" />
    <asp:Literal ID="ltlTooltipTabAspnet" runat="server" />
    <asp:Literal ID="ltlTooltipTabHtml" runat="server" />
    <cms:LocalizedHeading ID="lhTooltipAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhTooltipContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Tabs" runat="server" Level="4" />
    <cms:LocalizedHeading ID="HorizontalTabs" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhHorizontalTabsPattern" runat="server" Level="4" />
    <asp:Panel ID="pnlHeader" runat="server" />
    <cms:UITabs ID="tabMenu" runat="server" />
    <asp:Panel ID="TabPanel1" runat="server" />
    <asp:Panel ID="TabPanel2" runat="server" />
    <asp:Literal ID="ltlHorizontalTabsTabHeading" runat="server" />
    <asp:Literal ID="ltlHorizontalTabsTabHtml" runat="server" />
    <asp:Literal ID="ltlHorizontalTabsTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhHorizontalTabsAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhHorizontalTabsContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="VerticalTabs" runat="server" Level="4" />
    <cms:LocalizedHeading ID="LocalizedHeading4" runat="server" Level="4" />
    <asp:Panel ID="pnlVHeader" runat="server" />
    <cms:UITabs ID="tabVMenu" runat="server" />
    <asp:Panel ID="VTabPanel1" runat="server" />
    <asp:Panel ID="VTabPanel2" runat="server" />
    <asp:Literal ID="ltlVerticalTabsTabHeading" runat="server" />
    <asp:Literal ID="ltlVerticalTabsTabHtml" runat="server" />
    <asp:Literal ID="ltlVerticalTabsTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="LocalizedHeading5" runat="server" Level="4" />
    <cms:LocalizedHeading ID="LocalizedHeading6" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Messages" runat="server" Level="4" />
    <cms:LocalizedHeading ID="InfoMessage" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhInfoMessagePattern" runat="server" Level="4" />
    <cms:MessagesPlaceHolder ID="plcInfoMessage" runat="server" />
    <asp:Literal ID="ltlInfoMessageTabHeading" runat="server" />
    <asp:Literal ID="ltlInfoMessageTabHtml" runat="server" />
    <asp:Literal ID="ltlInfoMessageTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhInfoMessageAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhInfoMessageContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhInfoMessageAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="SuccessMessage" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSuccessMessagePattern" runat="server" Level="4" />
    <cms:AlertLabel ID="alSuccessMessage" runat="server" AlertType="Confirmation" Text="Saved successfully." />
    <asp:Literal ID="ltlSuccessMessageTabHeading" runat="server" />
    <asp:Literal ID="ltlSuccessMessageTabHtml" runat="server" />
    <asp:Literal ID="ltlSuccessMessageTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhSuccessMessageAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSuccessMessageContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSuccessMessageAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="WarningMessage" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhWarningMessagePattern" runat="server" Level="4" />
    <cms:AlertLabel ID="alWarningMessage" runat="server" AlertType="Warning" Text="These settings are global, they can be overridden by individual website settings." />
    <asp:Literal ID="ltlWarningMessageTabHeading" runat="server" />
    <asp:Literal ID="ltlWarningMessageTabHtml" runat="server" />
    <asp:Literal ID="ltlWarningMessageTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhWarningMessageAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhWarningMessageContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhWarningMessageAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="ErrorMessage" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhErrorMessagePattern" runat="server" Level="4" />
    <cms:AlertLabel ID="alErrorMessage" runat="server" AlertType="Error" Text="These settings are global, they can be overridden by individual website settings." />
    <asp:Literal ID="ltlErrorMessageTabHeading" runat="server" />
    <asp:Literal ID="ltlErrorMessageTabHtml" runat="server" />
    <asp:Literal ID="ltlErrorMessageTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhErrorMessageAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhErrorMessageContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhErrorMessageAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSmartTip" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSmartTipPattern" runat="server" Level="4" />
    <adm:CMSAdminControls_UI_SmartTip ID="smrtpExample" runat="server" />
    <asp:Literal ID="ltlSmartTipTabHeading" runat="server" />
    <asp:Literal ID="ltlSmartTipTabHtml" runat="server" />
    <asp:Literal ID="ltlSmartTipTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhSmartTipAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSmartTipContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSmartTipAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="SystemInfoMessage" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSystemInfoMessagePattern" runat="server" Level="4" />
    <asp:Panel ID="pnlTrial" runat="server" />
    <asp:Literal ID="ltlText" runat="server" />
    <asp:Literal ID="ltlSystemInfoMessageTabHeading" runat="server" />
    <asp:Literal ID="ltlSystemInfoMessageTabHtml" runat="server" />
    <asp:Literal ID="ltlSystemInfoMessageTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhSystemInfoMessageAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhSystemInfoMessageContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhTree" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhTreePattern" runat="server" Level="4" />
    <cms:UITreeView ID="treeElem" runat="server" />
    <asp:Literal ID="ltlTreeTabHeading" runat="server" />
    <asp:Literal ID="ltlTreeTabHtml" runat="server" />
    <asp:Literal ID="ltlTreeTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhTreeAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhTreeContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="DropdownMenu" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhDropdownMenuPattern" runat="server" Level="4" />
    <cms:LocalizedLinkButton ID="lnkUsers" runat="server" />
    <asp:Literal ID="ltlDropdownMenuTabHeading" runat="server" />
    <asp:Literal ID="ltlDropdownMenuTabHtml" runat="server" />
    <asp:Literal ID="ltlDropdownMenuTabAspnet" runat="server" />
    <cms:LocalizedHeading ID="lhDropdownMenuAppearance" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhDropdownMenuContent" runat="server" Level="4" />
    <cms:LocalizedHeading ID="lhDropdownMenuAccessibility" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Forms" runat="server" Level="4" />
    <cms:LocalizedHeading ID="Filters" runat="server" Level="4" />
  </form>
</body>
</html>
