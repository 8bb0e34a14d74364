/*
 * Builds a showcase page of admin UI components, where each example sets up live controls and then
 * fills literals with a tab strip and code panes that show the component's HTML and, for most
 * examples, its ASP.NET markup as encoded text. Page_Load runs the Init methods in a fixed order,
 * and each example increments the shared linkId counter so that its heading links (#html{n},
 * #aspnet{n}) point at panes that GetExampleTabsCode builds with the same ids. HTML samples are
 * either hand-written strings or markup rendered from the live controls, with id, name and onclick
 * attributes removed by RemoveAtributes. Tab selection in the two tab examples comes from the
 * TabParameter query value. The order grid's status column is formatted by an external data-bound
 * handler.
 */
using CMS.Base.Web.UI;
using CMS.DataEngine;
using CMS.Helpers;
using CMS.UIControls;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using CMSApp.CMSAdminControls.UI;


public partial class TestingPages_TestDesignFrameworkV8_components : CMSPage
{

    #region "Variables"

    /// <summary>
    /// Read once, when the page instance is created. InitList puts it into the order grid's where
    /// condition, so the list only covers orders whose OrderSiteID equals the current site's ID.
    /// </summary>
    private int currentSiteID = CMS.SiteProvider.SiteContext.CurrentSiteID;
    /// <summary>
    /// Numbering counter shared by all examples. It starts at 0 on every request because a new page
    /// instance is built each time. Each example increments it before building its heading and
    /// panes, so the first example gets 1 and its anchors are "#html1" and "#aspnet1". Two examples
    /// built from the same value would produce duplicate pane ids and links that open the wrong
    /// pane.
    /// </summary>
    private int linkId = 0;

    /// <summary>
    /// These must be const because the switch statements in InitHTabs and InitVTabs use them as
    /// case labels. The same values are also written into the tab redirect URLs as the TabParameter
    /// value.
    /// </summary>
    const string HTAB_1 = "HTab1";
    const string HTAB_2 = "HTab2";
    /// <summary>
    /// The vertical values differ from the horizontal ones. A TabParameter that selects one tab set
    /// therefore falls through to the default branch of the other set, which shows that set's first
    /// tab.
    /// </summary>
    const string VTAB_1 = "VTab1";
    const string VTAB_2 = "VTab2";

    #endregion

    #region "Methods"

    /// <summary>
    /// The order of these calls fixes each example's number. With the current order, the anchor
    /// menu gets 1, breadcrumbs 2, button examples 3 to 6, dialog 7, text box 8, icons 9 and 10,
    /// list 11, tooltips 12, tree 13, toolbar 14, tabs 15 and 16, messages 17 to 22 and the
    /// dropdown menu 23. Adding an example or reordering calls renumbers everything after it, so
    /// any page markup or script that refers to a numbered pane has to follow the change.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        InitAnchorMenu();
        InitBreadcrumbs();
        InitButtons();
        InitDialog();
        InitForm();
        InitIcons();
        InitList();
        InitTooltips();
        InitTree();
        InitToolbar();
        InitTabs();
        InitMessages();
        InitDropdownMenu();
    }
    /// <summary>
    /// Empty override of the page's check that a control is rendered inside a server form. Several
    /// examples render live controls to strings through GetRenderedHTML outside the normal form
    /// rendering pass, and leaving this body empty keeps that check from stopping them.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
        //  nothing here 
    }

    void InitAnchorMenu()
    {
        // Increment before any use, so the heading and both panes built below share the new value.
        linkId++;

        // Two-tab heading, with the HTML tab marked active and an ASP.NET tab next to it. Both
        // link to panes numbered with the current linkId.
        ltlAnchorMenuTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeAnchorMenu = new StringBuilder();
        
        
        // The whole sample is HTML-encoded, so the pre/code block shows the markup as text instead
        // of rendering a second anchor menu on the page.
        codeAnchorMenu.Append(HTMLHelper.HTMLEncode(@"
            <div class=""btn-group context-menu dropup anchor-dropup pull-right"">        
	            <button type=""button"" class=""btn btn-default dropdown-toggle icon-only"" data-toggle=""dropdown"">
		            <i aria-hidden=""true"" class=""icon-compass""></i><span class=""sr-only"">Show anchor list for quick navigation</span>
	            </button>        
	            <ul class=""dropdown-menu"">            
		            <li>
			            <div class=""jspContainer"">
			            <div class=""jspPane"">
					            <ul class=""dropdown-menu dropdown-menu-inner-wrap"">
						            <li>
							            <a href=""#m_c_AnchorMenu"">
								            Anchor menu
							            </a>
						            </li>
					            </ul>
				            </div>
			            </div>
		            </li>
	            </ul>
            </div>   
        "));
                   

        // Passing true makes the HTML pane the active one, which matches the heading where the
        // HTML tab carries the active class. The ASP.NET pane below is passed false so that only
        // one pane of the pair is shown at first.
        ltlAnchorMenuHTML.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeAnchorMenu.ToString());    
        // Clearing lets the same builder collect the ASP.NET sample next. Without it, the HTML
        // sample would be repeated at the start of the second pane.
        codeAnchorMenu.Clear();
        
        codeAnchorMenu.Append(HTMLHelper.HTMLEncode(@"
            <cms:AnchorDropup runat=""server"" ID=""AnchorDropup"" MinimalAnchors=""1"" />
        "));
        // Inactive pane. It appears only when the ASP.NET tab with the matching "#aspnet{n}" link
        // is chosen.
        ltlAnchorMenuAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeAnchorMenu.ToString());
        codeAnchorMenu.Clear();
    }
    void InitBreadcrumbs()
    {
        linkId++;

        ltlBreadcrumbsTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeBreadcrumbs = new StringBuilder();
        codeBreadcrumbs.Append(HTMLHelper.HTMLEncode(@"
            <ul class=""navbar-left breadcrumb cms-nav-breadcrumb"" id=""js-nav-breadcrumb"">
                <li class=""no-ico""><a href=""javascript:void(0)"">CSS stylesheets</a></li>
                <li class=""breadcrumb-last"">Dancing Goat - Styles<span> (CSS stylesheet)</span></li>
            </ul>
        "));

        ltlBreadcrumbsHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeBreadcrumbs.ToString());
        codeBreadcrumbs.Clear();

        // Plain prose with no markup characters, so it is appended without encoding and shown as
        // text in the ASP.NET pane.
        codeBreadcrumbs.Append("Breadcrumb code is generated via javascript in Breadcrumbs.js");

        ltlBreadcrumbsAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeBreadcrumbs.ToString());
        codeBreadcrumbs.Clear();
    }
    void InitButtons()
    {
        // The first four calls each take the next linkId and fill a pair of code panes. The last
        // two only configure action lists on live controls and build no code panes, so they do not
        // change the numbering.
        InitButtonBasics();
        InitButtonIcon();
        InitGridButtons();
        InitButtonGroups();
        InitMultipleActionButtons();
        InitDropdownButtons();
    }
    void InitButtonBasics()
    {
        linkId++;

        ButtonsBasicsTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeButtons = new StringBuilder();
        // The HTML sample is the live button's actual rendered output with id, name and onclick
        // removed. The "<br />" is appended after RemoveAtributes has encoded the markup, so it
        // stays a real line break between the samples inside the pre block.
        codeButtons.Append(RemoveAtributes(ButtonsBasicsBtnPrimary.GetRenderedHTML()) + "<br />");
        codeButtons.Append(RemoveAtributes(ButtonsBasicsBtnDefault.GetRenderedHTML()) + "<br />");
        codeButtons.Append(RemoveAtributes(ButtonsBasicsBtnDisabled.GetRenderedHTML()));
        ButtonsBasicsHtmlButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeButtons.ToString());
        codeButtons.Clear();

        // The ASP.NET sample is written by hand and encoded. Its attributes therefore have to be
        // kept in line with the declared buttons by hand, because they are not read from the
        // controls.
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSButton ID=""btnPrimary"" runat=""server"" Text=""Primary"" ButtonStyle=""Primary"" />")).Append("<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSButton ID=""btnDefault"" runat=""server"" Text=""Default"" ButtonStyle=""Default"" />")).Append("<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSButton ID=""btnDisabled"" runat=""server"" Text=""Disabled"" Enabled=""false"" />"));

        ButtonsBasicsAspnetButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeButtons.ToString());
        codeButtons.Clear();
    }
    void InitButtonIcon()
    {
        linkId++;

        ButttonIconTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeButtons = new StringBuilder();
        // Same approach as the basic buttons: the rendered icon-only buttons are stripped of their
        // identifying attributes and separated by real line breaks.
        codeButtons.Append(RemoveAtributes(ButttonIcon1.GetRenderedHTML()) + "<br />");
        codeButtons.Append(RemoveAtributes(ButttonIcon2.GetRenderedHTML()));
        ButttonIconHtmlButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeButtons.ToString());
        codeButtons.Clear();

        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSAccessibleButton ID=""ButttonIcon1"" runat=""server"" IconCssClass=""icon-edit"" IconOnly=""True"" />")).Append("<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSAccessibleButton ID=""ButttonIcon2"" runat=""server"" IconCssClass=""icon-edit"" IconOnly=""True"" Enabled=""False"" />"));

        ButttonIconAspnetButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeButtons.ToString());
        codeButtons.Clear();
    }
    void InitGridButtons()
    {
        linkId++;

        GridButtonsTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeButtons = new StringBuilder();
        // Only the wrapper tag is encoded here, so the closing wrapper added later and the
        // rendered buttons in between read as one encoded block, while the appended breaks stay
        // real markup.
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<div class=""unigrid-actions"">") + "<br />");
        codeButtons.Append(RemoveAtributes(GridButtonsButton1.GetRenderedHTML()) + "<br />");
        codeButtons.Append(RemoveAtributes(GridButtonsButton2.GetRenderedHTML()) + "<br />");
        codeButtons.Append(RemoveAtributes(GridButtonsButton3.GetRenderedHTML()) + "<br />");
        codeButtons.Append(RemoveAtributes(GridButtonsButton4.GetRenderedHTML()) + "<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"</div>"));
        GridButtonsHtmlButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeButtons.ToString());
        codeButtons.Clear();

        codeButtons.Append(HTMLHelper.HTMLEncode(@"<div class=""unigrid-actions"">") + "<br />");
        // Hand-written markup for the four grid action buttons. It lists the icon class, icon
        // style and enabled state that the rendered buttons above are expected to show.
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSGridActionButton ID=""GridButtonsButton1"" runat=""server"" IconCssClass=""icon-edit"" IconStyle=""Allow"" />")).Append("<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSGridActionButton ID=""GridButtonsButton2"" runat=""server"" IconCssClass=""icon-bin"" IconStyle=""Critical"" />")).Append("<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSGridActionButton ID=""GridButtonsButton3"" runat=""server"" IconCssClass=""icon-edit"" IconStyle=""Warning"" Enabled=""False"" />")).Append("<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSGridActionButton ID=""GridButtonsButton4"" runat=""server"" IconCssClass=""icon-bin"" IconStyle=""Default"" Enabled=""False"" />")).Append("<br />");
        codeButtons.Append(HTMLHelper.HTMLEncode(@"</div>"));

        GridButtonsAspnetButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeButtons.ToString());
        codeButtons.Clear();
    }

    void InitButtonGroups()
    {
        // The actions must be assigned before ButtonGroup.GetRenderedHTML runs further down, or
        // the rendered sample would not contain these buttons. The five entries cover plain text,
        // a disabled action, an action with an icon and, last, an icon-only action that has a Name
        // but no Text.
        ButtonGroup.Actions = new List<CMSButtonGroupAction>
        {
            new CMSButtonGroupAction()
            {
                Text = "Left",
                Name = "Left",
            },
            new CMSButtonGroupAction
            {
                Text = "Middle",
                Name = "Middle",
            },
            new CMSButtonGroupAction
            {
                Text = "Disabled",
                Name = "Disabled",
                Enabled = false,
            },
            new CMSButtonGroupAction
            {
                Text = "Right",
                Name = "Right",
                IconCssClass = "icon-folder-opened",
            },
            new CMSButtonGroupAction
            {
                Name = "IconOnly",
                IconCssClass = "icon-edit",
                UseIconButton = true,
            }
        };

        linkId++;

        ButtonGroupsTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeButtons = new StringBuilder();
        // The rendered group output, with id, name and onclick stripped, is the only content of
        // the HTML pane. Its content therefore follows the Actions list set above.
        codeButtons.Append(RemoveAtributes(ButtonGroup.GetRenderedHTML()));
        ButtonGroupsHtmlButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeButtons.ToString());
        codeButtons.Clear();

        // A single line is enough for the ASP.NET sample because the actions are supplied from
        // code, not from markup.
        codeButtons.Append(HTMLHelper.HTMLEncode(@"<cms:CMSButtonGroup runat=""server"" ID=""ButtonGroup"" />"));

        ButtonGroupsAspnetButtons.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeButtons.ToString());
        codeButtons.Clear();
    }

    void InitMultipleActionButtons()
    {
        // Hands the two declared more-options buttons to InitMultiButtons. No code panes are built
        // for them, so linkId is not incremented here.
        InitMultiButtons(btnMoreOptions, btnMoreOptionsDisabled);    
    }

    void InitDropdownButtons()
    {
        // Hands the toggle and selectable toggle controls to InitDropButtons. Like the
        // more-options example, this builds no code panes and leaves linkId unchanged.
        InitDropButtons(btnToggle, btnSelectableToggle);    
    }

    void InitMultiButtons(CMSMoreOptionsButton moreOptions, CMSMoreOptionsButton moreOptionsDisabled)
    {
        // Local factory that uses the text as both the label and the name of the action. The
        // tooltip is built by prefixing "Tooltip for action ", so createAction("Action 1")
        // produces the tooltip "Tooltip for action Action 1".
        Func<string, CMSButtonAction> createAction = (text) => new CMSButtonAction()
        {
            Text = text,
            Name = text,
            ToolTip = "Tooltip for action " + text
        };

        // Builds an action through createAction and then switches Enabled off, so disabled actions
        // get the same text, name and tooltip as enabled ones.
        Func<string, CMSButtonAction> createDisabledAction = (text) =>
        {
            CMSButtonAction action = createAction(text);
            action.Enabled = false;
            return action;
        };

        // Five actions for the normal button, in which only "Action 3" is disabled.
        moreOptions.Actions = new List<CMSButtonAction>
        {
            createAction("Publish"),
            createAction("Action 1"),
            createAction("Action 2"),
            createDisabledAction("Action 3"),
            createAction("Action 4")
        };

        // Same five actions as the normal button, except that "Publish" is disabled as well.
        // Showing both lists side by side therefore differs only in the state of the first action.
        moreOptionsDisabled.Actions = new List<CMSButtonAction>
        {
            createDisabledAction("Publish"),
            createAction("Action 1"),
            createAction("Action 2"),
            createDisabledAction("Action 3"),
            createAction("Action 4")
        };
    }

    void InitDropButtons(CMSToggleButton toggle, CMSSelectableToggleButton selectableToggle)
    {
        // Same factory as in InitMultiButtons, repeated locally. Changing the tooltip format here
        // does not change it there.
        Func<string, CMSButtonAction> createAction = (text) => new CMSButtonAction()
        {
            Text = text,
            Name = text,
            ToolTip = "Tooltip for action " + text
        };

        Func<string, CMSButtonAction> createDisabledAction = (text) =>
        {
            CMSButtonAction action = createAction(text);
            action.Enabled = false;
            return action;
        };

        // Five variants for the toggle button, with "Variant EFG" disabled.
        toggle.Actions = new List<CMSButtonAction>
        {
            createAction("Select variant as winner"),
            createAction("Variant ABC"),
            createAction("Variant CDE"),
            createDisabledAction("Variant EFG"),
            createAction("Variant HIJ")
        };

        // Five screen-size choices for the selectable toggle, with "Laptop" disabled.
        selectableToggle.Actions = new List<CMSButtonAction>
        {
            createAction("Default screen size"),
            createAction("Tablet"),
            createAction("Smartphone"),
            createDisabledAction("Laptop"),
            createAction("PC")
        };
    }

    void InitDialog()
    {
        linkId++;

        ltlDialogTabHeading.Text = GetExampleTabsHeading(linkId);


        // Registers the dialog script on the page, which the client-side modalDialog call below
        // depends on.
        ScriptHelper.RegisterDialogScript(this.Page);
        // Opens iframeDialog.aspx in a modal titled "Dialog" at half the window's width and
        // height. The trailing "return false" cancels the button's default action, so clicking
        // only opens the dialog and causes no postback.
        btnDialogOpener.OnClientClick = "modalDialog('iframeDialog.aspx', 'Dialog', '50%', '50%'); return false;";
                
        var codeDialog = new StringBuilder();
        
        // Hand-written markup of a complete dialog page (header with help, maximize and close
        // actions, scrollable content and a footer with two buttons), encoded for display.
        codeDialog.Append(HTMLHelper.HTMLEncode(@"
            <div id=""m_pnlBody"" class=""DialogPageBody"">
                <div class=""CMSFixPanel"" style=""height: 48px;""></div>
                <div class=""header-container"" style=""position: fixed; left: 0px; top: 0px; width: 100%; z-index: 20000;"">
                    <div id=""divHeader"" style=""min-height: 0;"" class=""DialogsPageHeader SimpleHeader clearfix"">
                        <div>
                            <div>
                                <div class=""dialog-header non-selectable"">
                                    <div class=""dialog-header-action-buttons"">
                                        <div class=""action-button"">
                                            <a id=""m_pt_helpElem_lnkHelp"" class=""hidden"" target=""_blank"">
                                                <span class=""sr-only"">Display help</span>
                                                <i aria-hidden=""true"" class=""icon-modal-question cms-icon-80 cms-icon-80"" title=""Display help""></i>
                                            </a>
                                        </div>
                                        <div class=""action-button"">
                                            <a>
                                                <span class=""sr-only"">Full screen</span>
                                                <i class=""icon-modal-maximize cms-icon-80"" aria-hidden=""true"" style=""cursor:pointer;"" title=""Full screen""></i>
                                            </a>
			                           </div>
                                       <div class=""action-button close-button"">
                                            <a>
                                                <span class=""sr-only"">Close</span>
                                                <i class=""icon-modal-close cms-icon-150"" aria-hidden=""true"" style=""cursor:pointer;"" title=""Close"" onclick="";return CloseDialog();""></i>
                                            </a>
        					            </div>
                                    </div>
                                    <h2 class=""dialog-header-title"">
    						            Reject user(s)
    					            </h2>
        			            </div>
    			            </div>
    		            </div>
                    </div>           
                </div>
                <div id=""CMSHeaderDiv"">
                    <div id=""CKToolbar"">
                    </div>
                </div>
                <div id=""divContent"" class=""dialog-content dialog-content-scrollable"" style=""height: 446px;"">                              
                    Dialog content
                </div>
                <div style=""position:fixed;width:100%;bottom:0px;"">
                    <div id=""CKFooter"">
                    </div>
                    <div id=""divFooter"" class=""dialog-footer control-group-inline"">
                        <button type=""submit"" value=""Cancel"" class=""btn btn-default"">Cancel</button>
                        <button type=""submit"" value=""Reject"" class=""btn btn-primary"">Reject</button>
                    </div>
	            </div>
            </div>        
        "));

        ltlDialogTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeDialog.ToString());        
        codeDialog.Clear();

        // The ASP.NET sample shows only the content and footer placeholders that a dialog page
        // fills. The header and frame shown in the HTML sample are not part of this markup.
        codeDialog.Append(HTMLHelper.HTMLEncode(@"
            <asp:Content runat=""server"" ID=""cntContent"" ContentPlaceHolderID=""plcContent"">
                Dialog content
            </asp:Content>
            <asp:Content ID=""cntFooter"" ContentPlaceHolderID=""plcFooter"" runat=""server"">
                <cms:LocalizedButton ID=""btnCancel"" runat=""server"" ButtonStyle=""Default"" ResourceString=""general.cancel"" EnableViewState=""False"" />
                <cms:LocalizedButton ID=""btnReject"" runat=""server"" ButtonStyle=""Primary"" ResourceString=""general.reject"" EnableViewState=""False"" />
            </asp:Content>
        "));
        ltlDialogTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeDialog.ToString());
        codeDialog.Clear();
    }

    void InitForm()
    {
        InitTextbox();
    }

    void InitTextbox()
    {
        linkId++;

        // The overload that takes a language builds a heading with a single tab labeled "HTML",
        // because the text box example has no ASP.NET pane.
        ltlFormTextBoxTabHeading.Text = GetExampleTabsHeading(linkId, Enumlanguage.html);
        var codeTextbox = new StringBuilder();
        formElem.GetRenderedHTML();
        // The rendered form markup is only encoded, not passed through RemoveAtributes, so its
        // ids, names and onclick handlers stay in the sample.
        codeTextbox.Append(HTMLHelper.HTMLEncode(formElem.GetRenderedHTML()));        

        ltlFormTextBoxTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeTextbox.ToString());       
        codeTextbox.Clear();
    }

    void InitIcons()
    {
        linkId++;

        // Icons get HTML-only headings. Each of the two icon examples takes its own linkId, so
        // they get numbers 9 and 10 in the current call order.
        ltlIconsWithoutTextTabHeading.Text = GetExampleTabsHeading(linkId, Enumlanguage.html);
        var codeIcons = new StringBuilder();
        codeIcons.Append(HTMLHelper.HTMLEncode(@"
        <i aria-hidden=""true"" class=""icon-name cms-icon-size""></i>
        "));

        ltlIconsWithoutTextTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeIcons.ToString());
        codeIcons.Clear();

        // Second increment inside the same method, so the "with text" example gets its own pane id
        // instead of reusing the one above.
        linkId++;

        ltlIconsWithTextTabHeading.Text = GetExampleTabsHeading(linkId, Enumlanguage.html);
        // The server expression in the sample is encoded along with the rest, so it appears
        // literally as text and is never evaluated.
        codeIcons.Append(HTMLHelper.HTMLEncode(@"
        <i aria-hidden=""true"" class=""icon-name cms-icon-size""></i><span class=""sr-only""><%= GetString(""resource.string"") %></span>
        "));

        ltlIconsWithTextTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeIcons.ToString());
        codeIcons.Clear();
    }

    /// <summary>
    /// The grid calls this for each cell whose column has an external source name. For the
    /// "orderstatus" source it turns the status ID into a colored tag built from the status's
    /// display name and color; every other source gets its value back unchanged.
    /// </summary>
    object gridElem_OnExternalDataBound(object sender, string sourceName, object parameter)
        {
            // Lowercasing the name lets the column's "OrderStatus" source name match the lowercase
            // case label.
            switch (sourceName.ToLowerInvariant())
            {
                case "orderstatus":
                    // Get status id from parameter
                    int statusId = ValidationHelper.GetInteger(parameter, 0);
                    // The value falls back to 0 when the parameter cannot be read as an integer,
                    // so a value of "5" looks up status 5.
                    CMS.Ecommerce.OrderStatusInfo os = CMS.Ecommerce.OrderStatusInfo.Provider.Get(statusId);
                    if (os != null)
                    {
                        // A tag object rather than a string is returned, so the grid draws the
                        // status with its display name and color.
                        return new CMS.Base.Web.UI.Tag
                        {
                            Text = os.StatusDisplayName,
                            Color = os.StatusColor
                        };
                    }
                    // When no status record is found, the cell is given an empty string instead of
                    // the raw ID.
                    return String.Empty;
            }
            // Any source name other than "orderstatus", such as the transform-based columns, falls
            // through to this line and is shown as the grid supplied it.
            return parameter;
        }

    void InitList()
    {
        // Setup order UniGrid
        gridElem.WhereCondition = "OrderSiteID='" + currentSiteID + "'";
        // The handler has to be attached on every request, postbacks included, because event
        // subscriptions are not kept between requests. Without it, the status column would show
        // the raw status ID.
        gridElem.OnExternalDataBound += new OnExternalDataBoundEventHandler(gridElem_OnExternalDataBound);

        // The dropdown items are added only on the first load. Because this block is skipped on
        // postbacks, the lists do not get the same entries a second time.
        if (!RequestHelper.IsPostBack())
        {
            // Initialize action dropdownlist
            drpAction.Items.Add(new System.Web.UI.WebControls.ListItem(GetString("general.delete"),
                                                                       Convert.ToInt32(ActionEnum.Delete).ToString()));
            // Initialize 'what' dropdownlist
            drpWhat.Items.Add(new System.Web.UI.WebControls.ListItem("Selected orders", Convert.ToInt32(SelectionEnum.Selected).ToString()));
            // The values are the numeric forms of the enum members, converted to strings, so the
            // selected value can later be read back as a number.
            drpWhat.Items.Add(new System.Web.UI.WebControls.ListItem("All orders", Convert.ToInt32(SelectionEnum.All).ToString()));
        }


        // The list example's counter value. Its pane pair pairs a static grid snapshot with the
        // UniGrid and mass-action markup.
        linkId++;

        ltlListTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeList = new StringBuilder();
        codeList.Append(HTMLHelper.HTMLEncode(@"
        <div class=""unigrid dont-check-changes"">
            <div class=""unigrid-header"">
	        </div>
            <div class=""unigrid-content"">
                <div>
			        <table class=""table table-hover _nodivs"">
				        <thead>
                            <tr class=""unigrid-head"">
	                            <th scope=""col"" class=""unigrid-selection"">
		                            <span class=""checkbox""><input type=""checkbox""><label>&nbsp;</label></span>
		                            <label style=""display:none;"">(all)</label>
	                            </th>
	                            <th scope=""col"" class=""unigrid-actions-header unigrid-actions"">
		                            <a class=""unigrid-menu-panel""><i class=""icon-menu"" aria-hidden=""true""></i>Actions</a>
	                            </th>
	                            <th scope=""col"">
		                            <a href=""..."">Customer</a>
	                            </th>
	                            <th scope=""col"">
		                            <a>Status</a>
	                            </th>
	                            <th scope=""col"">
		                            <a href=""..."">Payment method</a>
	                            </th>
	                            <th class=""filling-column"" scope=""col"">&nbsp;</th>
                            </tr>				        </thead>
				        <tbody>
                            <tr>
	                            <td class=""unigrid-selection"">
		                            <span class=""checkbox""><input type=""checkbox""><label>&nbsp;</label></span>
		                            <label style=""display:none;"">Select</label></td>
		                            <td class=""unigrid-actions"">
			                            <button type=""button"" class=""js-unigrid-action js-edit btn-unigrid-action icon-style-allow icon-only btn-icon btn""><i aria-hidden=""true"" class=""icon-edit""></i><span class=""sr-only"">Edit</span></button>
			                            <button type=""button""><i aria-hidden=""true"" class=""icon-bin""></i><span class=""sr-only"">Delete</span></button>
			                            <button type=""button"" class=""js-unigrid-action js-previous btn-unigrid-action icon-only btn-icon btn""><i aria-hidden=""true"" class=""icon-chevron-left""></i><span class=""sr-only"">Move to the previous status</span></button>
			                            <button type=""button"" class=""js-unigrid-action js-next btn-unigrid-action icon-only btn-icon btn""><i aria-hidden=""true"" class=""icon-chevron-right""></i><span class=""sr-only"">Move to the next status</span></button>
		                            </td>
		                            <td>
			                            <div style=""cursor: help;"">Jan Novak</div></td>
		                            <td>
			                            <span class=""tag tag-dark"" style=""background-color:#990000;"">New</span>
		                            </td>
		                            <td>PayPal</td>
		                            <td class=""wrap-normal filling-column""></td>
                            </tr>
                        </tbody>
			        </table>
		        </div>
		        <div class=""pagination"">
		            <div></div>
		            <div class=""pagination-items-per-page"">
		                <label>Items per page</label>
		                <select class=""form-control"">
					        <option value=""10"">10</option>
					        <option selected=""selected"" value=""25"">25</option>
				        </select>
		            </div>
		        </div>
	        </div>
        </div>
        <div class=""form-horizontal mass-action"">
	        <div class=""form-group"">
                <div class=""mass-action-value-cell"">
                    <select class=""form-control"">
				        <option selected=""selected"" value=""0"">Selected orders</option>
				        <option value=""1"">All orders</option>
			        </select>
                    <select class=""form-control"">
				        <option selected=""selected"" value=""1"">Restore</option>
				        <option value=""2"">Destroy permanently</option>
			        </select>
                    <button type=""submit"" value=""OK"" class=""btn btn-primary"">OK</button>
                    <span class=""InfoLabel"" style=""display: none;""></span>
                </div>
            </div>
        </div>
        "));

        // The HTML sample is a fixed snapshot with one sample row, not the live grid's output, so
        // changes to the grid definition are not reflected here.
        ltlListTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeList.ToString());
        codeList.Clear();

        // Encoded UniGrid definition with actions, columns and mass-action footer. It mirrors the
        // grid on this page, including the "OrderStatus" external source that the data-bound
        // handler above formats.
        codeList.Append(HTMLHelper.HTMLEncode(@"
        <cms:UniGrid runat=""server"" ID=""gridElem"" ObjectType=""ecommerce.order"" RememberStateByParam=""customerId""
            RememberDefaultState=""true"" Columns=""OrderID,OrderStatusID,OrderCustomerID,OrderPaymentOptionID,OrderSiteID"">
            <GridActions>
                <ug:Action Name=""edit"" ExternalSourceName=""Edit"" Caption=""$General.Edit$"" FontIconClass=""icon-edit"" FontIconStyle=""Allow"" />
                <ug:Action Name=""delete"" ExternalSourceName=""Delete"" Caption=""$General.Delete$"" FontIconClass=""icon-bin"" FontIconStyle=""Critical""
                    Confirmation=""$General.ConfirmDelete$"" />
                <ug:Action Name=""previous"" ExternalSourceName=""StatusMovePrevious"" Caption=""$Unigrid.Order.Actions.PreviousStatus$""
                    FontIconClass=""icon-chevron-left"" />
                <ug:Action Name=""next"" ExternalSourceName=""StatusMoveNext"" Caption=""$Unigrid.Order.Actions.NextStatus$""
                    FontIconClass=""icon-chevron-right"" />
            </GridActions>
            <GridColumns>
                <ug:Column Name=""Customer"" Source=""OrderCustomerID"" ExternalSourceName=""#transform: ecommerce.customer : {% CustomerInfoName %}"" Caption=""$Unigrid.Order.Columns.OrderCustomerFullName$""
                    AllowSorting=""true"" Wrap=""false"">
                    <Tooltip Encode=""true"" Source=""OrderCustomerID"" ExternalSourceName=""#transform: ecommerce.customer : {% CustomerEmail %}"" />
                </ug:Column>
                <ug:Column Name=""OrderStatus"" Source=""OrderStatusID"" ExternalSourceName=""OrderStatus""
                    Caption=""$Unigrid.Order.Columns.OrderStatusID$"" AllowSorting=""true"" Wrap=""false"" />
                <ug:Column Name=""PaymentOption"" Source=""OrderPaymentOptionID"" ExternalSourceName=""#transform: ecommerce.paymentoption : {% PaymentOptionDisplayName %}""
                    Caption=""$com.orderswidget.paymentmethod$"" Wrap=""false"" AllowSorting=""true"" />
                <ug:Column CssClass=""filling-column"" />
            </GridColumns>
            <GridOptions DisplayFilter=""false"" ShowSelection=""true"" />
        </cms:UniGrid>
        <asp:Panel ID=""pnlFooter"" runat=""server"" CssClass=""form-horizontal mass-action"">
            <div class=""form-group"">
                <div class=""mass-action-value-cell"">
                    <cms:CMSDropDownList ID=""drpWhat"" runat=""server"" />
                    <cms:CMSDropDownList ID=""drpAction"" runat=""server"" />
                    <cms:LocalizedButton ID=""btnOk"" runat=""server"" ResourceString=""general.ok"" ButtonStyle=""Primary"" EnableViewState=""false"" />
                    <asp:Label ID=""lblValidation"" runat=""server"" CssClass=""InfoLabel"" EnableViewState=""false"" Style=""display: none;"" />
                </div>
            </div>
        </asp:Panel>
        "));

        ltlListTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeList.ToString());
        codeList.Clear();
    }

    void InitToolbar()
    {
        // The toolbar example's counter value. Both samples are hand-written.
        linkId++;

        ltlToolbarTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeToolbar = new StringBuilder();
        // Hand-written fixed header with an action button and an info line, followed by a
        // scrolling content area.
        codeToolbar.Append(HTMLHelper.HTMLEncode(@"
<div class=""CMSFixPanel"" style=""height: 91px;""></div>
<div class=""header-container"" style=""position: fixed; left: 0px; top: 0px; width: 100%; z-index: 20000;"">
    <div class=""cms-edit-menu"">
	    <div class=""control-group-inline header-actions-container"">
		    <div class=""btn-actions"">
				<button type=""button"" value=""New scope"" class=""btn btn-primary"">New scope</button>
			</div>
		</div>
	    <div class=""object-edit-menu-info-wrapper"">
		    <div class=""object-edit-menu-info"">
				You need to check out the 'Listing' transformation for editing.
			</div>
		</div>
	</div>
</div>

<div class=""PageContent"">
	Text inside scroll area.
</div>         
    "));      

        ltlToolbarTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeToolbar.ToString());
        codeToolbar.Clear();

        codeToolbar.Append(HTMLHelper.HTMLEncode(@"
<asp:Content ID=""cntActions"" runat=""server"" ContentPlaceHolderID=""plcActions"">
    <div class=""control-group-inline header-actions-container"">
        <cms:HeaderActions ID=""headerActions"" runat=""server"" IsLiveSite=""false"" />
    </div>
    <div class=""object-edit-menu-info-wrapper"">
        <div class=""object-edit-menu-info"">
            You need to check out the 'Listing' transformation for editing.
        </div>
    </div>
</asp:Content>
<asp:Content runat=""server"" ID=""cntContent"" ContentPlaceHolderID=""plcContent"">
    Text inside scroll area.
</asp:Content>
        "));

        ltlToolbarTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeToolbar.ToString());
        codeToolbar.Clear();
    }

    void InitTooltips()
    {
        // The screen-reader label and the visible tooltip use the same resource string, so both
        // show the same text.
        spanScreenReader.ResourceString = "avatar.gravatarinfo";
        // The localized text is formatted into a tooltip string before it is assigned. The two
        // false arguments are passed as they stand.
        imgHelp.ToolTip = ScriptHelper.FormatTooltipString(GetString("avatar.gravatarinfo"), false, false);
        // Registers client-side tooltips for elements matching ".info-icon > i". That selector
        // matches the icon placed directly inside the info-icon span, as in the samples below, so
        // moving the icon out of that span would leave it without a tooltip.
        ScriptHelper.RegisterBootstrapTooltip(this.Page, ".info-icon > i");
        
        linkId++;

        ltlTooltipTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeTooltips = new StringBuilder();
        codeTooltips.Append(HTMLHelper.HTMLEncode(@"
        <span class=""info-icon"">
		        <span class=""sr-only"">If you don't have a Gravatar image set, you can do so by registering at www.gravatar.com.</span>
		        <i class=""icon-question-circle"" aria-hidden=""true"" data-html=""true"" data-original-title=""If you don't have a Gravatar image set, you can do so by registering at www.gravatar.com.""></i>
        <span>
        "));        

        ltlTooltipTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeTooltips.ToString());
        codeTooltips.Clear();

        codeTooltips.Append(HTMLHelper.HTMLEncode(@"
        <span class=""info-icon"">
            <cms:LocalizedLabel runat=""server"" ID=""spanScreenReader"" CssClass=""sr-only""></cms:LocalizedLabel>
            <cms:CMSIcon runat=""server"" ID=""imgHelp"" EnableViewState=""false"" class=""icon-question-circle"" aria-hidden=""true"" data-html=""true"" />
        </span>
        "));

        ltlTooltipTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeTooltips.ToString());
        codeTooltips.Clear();
    }

    void InitTabs()
    {
        InitHTabs();
        InitVTabs();
    }
    void InitHTabs()
    {
        // The "saved" parameter is removed from the current URL before the tab URLs are built, so
        // it is not carried over into either tab link.
        var url = URLHelper.RemoveParameterFromUrl(RequestContext.CurrentURL, "saved");        

        int i = 0;
        // Each tab's redirect URL is the current URL with TabParameter set to that tab's constant.
        // The result is HTML-encoded before it is stored.
        tabMenu.AddTab(new CMS.UIControls.UITabItem() { Text = "Tab 1", Index = i, RedirectUrl = HTMLHelper.HTMLEncode(URLHelper.AddParameterToUrl(url, "TabParameter", HTAB_1)) });
        // The second tab's index is one past the first, so the indexes are 0 and 1, the same
        // values the switch below assigns to SelectedTab.
        int j = i + 1;
        tabMenu.AddTab(new CMS.UIControls.UITabItem() { Text = "Tab 2", Index = j, RedirectUrl = HTMLHelper.HTMLEncode(URLHelper.AddParameterToUrl(url, "TabParameter", HTAB_2)) });

        string tabParam = String.Empty;
        // An empty string is the default, so a request without TabParameter reaches the default
        // branch below.
        tabParam = QueryHelper.GetText("TabParameter", tabParam);

        // Both panels are hidden first, so exactly one panel ends up visible whichever branch
        // runs.
        TabPanel1.Visible = false;
        TabPanel2.Visible = false;
        // A request with TabParameter=HTab2 selects index 1 and shows TabPanel2. HTab1, a missing
        // value or any other value selects index 0 and shows TabPanel1. The comparison is exact,
        // so a value spelled "htab2" also falls to the default branch.
        switch (tabParam)
        {
            case HTAB_1:
                tabMenu.SelectedTab = i;
                TabPanel1.Visible = true;
                break;
            case HTAB_2:
                tabMenu.SelectedTab = j;
                TabPanel2.Visible = true;
                break;
            default:
                tabMenu.SelectedTab = i;
                TabPanel1.Visible = true;
                break;
        }

        // The counter is incremented only after the tab setup, but before the heading and panes
        // for this example are built.
        linkId++;

        ltlHorizontalTabsTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeTabs = new StringBuilder();
        // Static snapshot of horizontal tabs with the second tab active. It does not follow the
        // tab that is actually selected on this request.
        codeTabs.Append(HTMLHelper.HTMLEncode(@"
        <div>
            <div class=""nav-tabs-container-horizontal"">
                <ul class=""nav nav-tabs"">
                    <li id=""TabItem_0"" onclick=""..."">
                        <a id=""TabLink_0"" class=""Link"" href=""...?tabparameter=HTab1""><span class=""tab-title"">Tab 1</span></a>
                    </li>
                    <li id=""TabItem_1"" class="" active"" onclick=""..."">
                        <a id=""TabLink_1"" class=""LinkSelected"" href=""...?tabparameter=HTab2""><span class=""tab-title"">Tab 2</span></a>
                    </li>
                </ul>
            </div>
        </div>
        <div class=""TabsContent"">
            <div id=""m_c_TabPanel2"">
		        Horizontal Tab 2 content
            </div>
        </div>
        "));

        ltlHorizontalTabsTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeTabs.ToString());
        codeTabs.Clear();

        codeTabs.Append(HTMLHelper.HTMLEncode(@"
        <asp:Panel runat=""server"" ID=""pnlHeader"">
            <cms:UITabs ID=""tabMenu"" runat=""server"" TabControlLayout=""Horizontal"" />
        </asp:Panel>
        <div class=""TabsContent"">
            <asp:Panel runat=""server"" ID=""TabPanel1"">
                Horizontal Tab 1 content
            </asp:Panel>
            <asp:Panel runat=""server"" ID=""TabPanel2"">
                Horizontal Tab 2 content
            </asp:Panel>
        </div>
        "));

        ltlHorizontalTabsTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeTabs.ToString());
        codeTabs.Clear();
    }

    void InitVTabs()
    {
        // Same URL handling as the horizontal tabs: "saved" is removed and TabParameter is set per
        // tab to the vertical constants.
        var url = URLHelper.RemoveParameterFromUrl(RequestContext.CurrentURL, "saved");

        int i = 0;
        tabVMenu.AddTab(new CMS.UIControls.UITabItem() { Text = "Tab 1", Index = i, RedirectUrl = HTMLHelper.HTMLEncode(URLHelper.AddParameterToUrl(url, "TabParameter", VTAB_1)) });
        int j = i + 1;
        tabVMenu.AddTab(new CMS.UIControls.UITabItem() { Text = "Tab 2", Index = j, RedirectUrl = HTMLHelper.HTMLEncode(URLHelper.AddParameterToUrl(url, "TabParameter", VTAB_2)) });

        string tabParam = String.Empty;
        tabParam = QueryHelper.GetText("TabParameter", tabParam);

        VTabPanel1.Visible = false;
        VTabPanel2.Visible = false;
        // Both tab sets read the same TabParameter. A link from the horizontal set, such as HTab2,
        // matches neither vertical case and shows VTabPanel1. In the same way, VTab2 leaves the
        // horizontal set on its first tab.
        switch (tabParam)
        {
            case VTAB_1:
                tabVMenu.SelectedTab = i;
                VTabPanel1.Visible = true;
                break;
            case VTAB_2:
                tabVMenu.SelectedTab = j;
                VTabPanel2.Visible = true;
                break;
            default:
                tabVMenu.SelectedTab = i;
                VTabPanel1.Visible = true;
                break;
        }

        linkId++;

        ltlVerticalTabsTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeTabs = new StringBuilder();
        // Static snapshot of the vertical layout with a back button and the first tab active.
        codeTabs.Append(HTMLHelper.HTMLEncode(@"
        <div class=""nav-tabs-container-vertical-background nav-tabs-no-padding"">
            <div class=""nav-tabs-container-vertical"">
                <div class=""nav-tabs-back show"">
                    <button title=""Back"" class=""btn btn-icon"">
                        <i aria-hidden=""true"" class=""icon-arrow-crooked-left""></i>
                        <span class=""sr-only"">Back</span>
                    </button>
                </div>
                <div class=""nav-tabs-container-vertical"">
                    <ul class=""nav nav-tabs"">
                        <li id=""TabItem_0"" class="" active"" onclick=""..."">
                            <a id=""TabLink_0"" class=""LinkSelected"" href=""...?tabparameter=VTab1""><span class=""tab-title"">Tab 1</span></a>
                        </li>
                        <li id=""TabItem_1"" class="""" onclick=""..."">
                            <a id=""TabLink_1"" class=""Link"" href=""...?tabparameter=VTab2""><span class=""tab-title"">Tab 2</span></a>
                        </li>
                    </ul>
                </div>
            </div>
        </div>
        <div class=""TabsContent"">
            <div id=""m_c_VTabPanel1"">
                Vertical Tab 1 content
	        </div>
        </div>
        "));        

        ltlVerticalTabsTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeTabs.ToString());
        codeTabs.Clear();

        // The ASP.NET sample wraps the vertical tabs in a panel with a back button. The server
        // expressions in it are shown as text because the sample is encoded.
        codeTabs.Append(HTMLHelper.HTMLEncode(@"
        <asp:Panel runat=""server"" ID=""pnlVHeader"" CssClass=""nav-tabs-container-vertical-background nav-tabs-no-padding"">
            <div class=""nav-tabs-container-vertical"">
                <div class=""nav-tabs-back show"">
                    <button id=""lnkBack"" title=""<%= GetString(""cms.tabs.back"") %>"" class=""btn btn-icon"">
                        <i aria-hidden=""true"" class=""icon-arrow-crooked-left""></i>
                        <span class=""sr-only""><%= GetString(""cms.tabs.back"") %></span>
                    </button>
                </div>
                <cms:UITabs ID=""tabVMenu"" runat=""server"" TabControlLayout=""Vertical"" />
            </div>
        </asp:Panel>
        <div class=""TabsContent"">
            <asp:Panel runat=""server"" ID=""VTabPanel1"">
                Vertical Tab 1 content
            </asp:Panel>
            <asp:Panel runat=""server"" ID=""VTabPanel2"">
                Vertical Tab 2 content
            </asp:Panel>
        </div>
        "));

        ltlVerticalTabsTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeTabs.ToString());
        codeTabs.Clear();
    }

    /// <summary>
    /// Six message examples, each taking the next linkId in the order of these calls, which gives
    /// numbers 17 to 22 in the current page order.
    /// </summary>
    void InitMessages()
    {
        InitInfoMessage();
        InitSuccessMessage();
        InitWarningMessage();
        InitErrorMessage();
        InitSmartTip();
        InitSystemInfoMessage();
    }

    void InitInfoMessage()
    {
        linkId++;

        ltlInfoMessageTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeMessages = new StringBuilder();
        // Hand-written markup of a dismissable info alert with a hidden description that opens
        // through its link.
        codeMessages.Append(HTMLHelper.HTMLEncode(@"
        <div class=""alert-dismissable alert-info alert"">
			<span class=""alert-icon""><i class=""icon-i-circle""></i><span class=""sr-only"">Info</span></span>
            <div class=""alert-label"">Status of translations was last updated: N/A.<span>&nbsp;(</span><a class=""alert-link"">see more details</a><span>)</span><div class=""alert-description"" style=""display: none;"">Press Update statuses button to check for updates.</div></div>
		    <span class=""alert-close""><i class=""close icon-modal-close""></i><span class=""sr-only"">Close</span></span>
        </div>
        "));

        ltlInfoMessageTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeMessages.ToString());
        codeMessages.Clear();

        // InfoTimeout is set to 0 in the sample. The text and description match the HTML snapshot
        // above.
        codeMessages.Append(HTMLHelper.HTMLEncode(@"<cms:MessagesPlaceHolder ID=""plcInfoMessage"" runat=""server"" InfoTimeout=""0"" InfoText=""Status of translations was last updated: N/A."" InfoDescription=""Press Update statuses button to check for updates."" />"));

        ltlInfoMessageTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeMessages.ToString());
        codeMessages.Clear();
    }

    void InitSuccessMessage()
    {
        linkId++;

        ltlSuccessMessageTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeMessages = new StringBuilder();
        // As with the buttons, the live alert label is rendered and stripped of id, name and
        // onclick. The trailing break is appended after encoding, so it stays real markup.
        codeMessages.Append(RemoveAtributes(alSuccessMessage.GetRenderedHTML()) + "<br />");
        ltlSuccessMessageTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeMessages.ToString());
        codeMessages.Clear();

        codeMessages.Append(HTMLHelper.HTMLEncode(@"<cms:AlertLabel runat=""server"" ID=""alSuccessMessage"" AlertType=""Confirmation"" Text=""Saved successfully."" />"));

        ltlSuccessMessageTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeMessages.ToString());
        codeMessages.Clear();
    }

    void InitWarningMessage()
    {
        linkId++;

        ltlWarningMessageTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeMessages = new StringBuilder();
        // Rendered warning alert, handled in the same way as the success message.
        codeMessages.Append(RemoveAtributes(alWarningMessage.GetRenderedHTML()) + "<br />");
        ltlWarningMessageTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeMessages.ToString());
        codeMessages.Clear();

        codeMessages.Append(HTMLHelper.HTMLEncode(@"<cms:AlertLabel runat=""server"" ID=""alWarningMessage"" AlertType=""Warning"" Text=""These settings are global, they can be overridden by individual website settings."" />"));

        ltlWarningMessageTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeMessages.ToString());
        codeMessages.Clear();
    }

    void InitErrorMessage()
    {
        linkId++;

        ltlErrorMessageTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeMessages = new StringBuilder();
        // Rendered error alert, handled in the same way as the success message. Its ASP.NET sample
        // differs only in AlertType.
        codeMessages.Append(RemoveAtributes(alErrorMessage.GetRenderedHTML()) + "<br />");
        ltlErrorMessageTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeMessages.ToString());
        codeMessages.Clear();

        codeMessages.Append(HTMLHelper.HTMLEncode(@"<cms:AlertLabel runat=""server"" ID=""alErrorMessage"" AlertType=""Error"" Text=""These settings are global, they can be overridden by individual website settings."" />"));

        ltlErrorMessageTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeMessages.ToString());
        codeMessages.Clear();
    }

    void InitSmartTip()
    {
        // A new GUID string is generated for the tip's collapsed-state identifier on every
        // request.
        smrtpExample.CollapsedStateIdentifier = System.Guid.NewGuid().ToString();
        smrtpExample.ExpandedHeader = "Not sure how to begin?";
        smrtpExample.Content = "A/B testing lets you compare and optimize different variants of a page according to the reactions of your visitors.<br><a>Watch how you can set up A/B testing.</a>";

        linkId++;

        ltlSmartTipTabHeading.Text = GetExampleTabsHeading(linkId);

        // No builder is used here. The encoded snippet is passed straight to GetExampleTabsCode as
        // an active HTML pane.
        ltlSmartTipTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, HTMLHelper.HTMLEncode(@"<div class=""alert-dismissable alert alert-smarttip""><span class=""alert-icon""><i class=""icon-light-bulb""></i><span class=""sr-only"">Smart tip</span></span><div class=""alert-label"">content</div><a><span class=""alert-close""><i class=""close icon-modal-close""></i><span class=""sr-only"">Close</span></span></a></div>"));

        // The ASP.NET sample shows a DismissedStateIdentifier that differs from the
        // CollapsedStateIdentifier set on the live tip above.
        ltlSmartTipTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, HTMLHelper.HTMLEncode(@"<cms:SmartTip runat=""server"" ID=""smrtpExample"" EnableViewState=""false"" Content=""Sample text with <b>HTML</b>!"" DismissedStateIdentifier=""someUniqueIdentifier"" />"));
    }

    void InitSystemInfoMessage()
    {
        linkId++;

        ltlSystemInfoMessageTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeMessages = new StringBuilder();
        // Hand-written header message panel with a close link, encoded for display.
        codeMessages.Append(HTMLHelper.HTMLEncode(@"
        <div id=""cms-header-messages"">
	        <div class=""message-panel alert-warning"">
		        Your trial version expired. You can extend your trial period, purchase the full version or get technical support.
		        <a href=""#"" class=""alert-link"">Close</a>
	        </div>
        </div>
        "));

        ltlSystemInfoMessageTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeMessages.ToString());
        codeMessages.Clear();

        codeMessages.Append(HTMLHelper.HTMLEncode(@"
        <div id=""cms-header-messages"">
            <asp:Panel runat=""server"" ID=""pnlTrial"" CssClass=""message-panel alert-warning"">
                <asp:Literal ID=""ltlText"" runat=""server"" Text=""Your trial version expired. You can extend your trial period, purchase the full version or get technical support."" />
                <a href=""#"" class=""alert-link"">Close</a>
            </asp:Panel>
        </div>
        "));

        ltlSystemInfoMessageTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeMessages.ToString());
        codeMessages.Clear();
    }

    void InitTree()
    {
        // Points the tree at the image folder it uses to draw connecting lines.
        treeElem.LineImagesFolder = GetImageUrl("Design/Controls/Tree");

        // The root node holds markup in Text, so its name is drawn inside the ContentTreeItem and
        // Name spans. It starts selected and expanded, so its two children are visible at once.
        var tn = new System.Web.UI.WebControls.TreeNode()
        {
            Text = "<span class=\"ContentTreeItem\"><span class=\"Name\">Root</span></span>",
            Value = "Root",
            Selected = true,
            Expanded = true
            
        };
        treeElem.Nodes.Add(tn);

        // Node 1 starts collapsed, so its child Node 1.1 stays hidden until it is expanded.
        var child1 = new System.Web.UI.WebControls.TreeNode()
        {
            Value = "Node 1",
            Text = "<span class=\"ContentTreeItem\"><span class=\"Name\">Node 1</span></span>",
            Expanded = false
        };
        tn.ChildNodes.Add(child1);

        // Node 2 gets no child, so it is drawn as a leaf under the root.
        var child2 = new System.Web.UI.WebControls.TreeNode()
        {
            Value = "Node 2",
            Text = "<span class=\"ContentTreeItem\"><span class=\"Name\">Node 2</span></span>",
        };
        tn.ChildNodes.Add(child2);

        // Node 1.1 is attached to child1 after child1 is already in the tree. This works because
        // the tree shares the same node object.
        child1.ChildNodes.Add(new System.Web.UI.WebControls.TreeNode()
        {
            Value = "Node 1.1",
            Text = "<span class=\"ContentTreeItem\"><span class=\"Name\">Node 1.1</span></span>",
        });


        linkId++;

        ltlTreeTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeTree = new StringBuilder();        
        // Static snapshot of the rendered tree with the collapsed child inside a hidden div. Its
        // links and image sources are elided.
        codeTree.Append(HTMLHelper.HTMLEncode(@"
        <a href=""#m_c_tv_SkipLink""><img alt=""Skip Navigation Links."" src=""..."" width=""0"" height=""0""></a>
        <div id=""m_c_tv"">
	        <table cellpadding=""0"" cellspacing=""0"">
		        <tbody>
			        <tr>
				        <td>
					        <a href=""javascript:...""><img src=""..."" alt=""...""></a>
				        </td>
				        <td>
					        <a href=""javascript:...""><span class=""ContentTreeItem""><span class=""Name"">Root</span></span></a>
				        </td>
			        </tr>
		        </tbody>
	        </table>
	        <div>
		        <table cellpadding=""0"" cellspacing=""0"">
			        <tbody>
				        <tr>
					        <td>
						        <div style=""width:20px;height:1px""></div>
					        </td>
					        <td>
						        <a href=""javascript:...""><img src=""..."" alt=""...""></a>
					        </td>
					        <td>
						        <a href=""javascript:...""><span class=""ContentTreeItem""><span class=""Name"">Node 1</span></span></a>
					        </td>
				        </tr>
			        </tbody>
		        </table>
		        <div style=""display:none;"">
			        <table cellpadding=""0"" cellspacing=""0"">
				        <tbody>
					        <tr>
						        <td>
							        <div style=""width:20px;height:1px""></div>
						        </td>
						        <td>
							        <div><img src=""..."" alt=""""></div>
						        </td>
						        <td>
							        <img src=""..."" alt="""">
						        </td>
						        <td>
							        <a class=""m_c_tv_0"" href=""javascript:...""><span class=""ContentTreeItem""><span class=""Name"">Node 1.1</span></span></a>
						        </td>
					        </tr>
				        </tbody>
			        </table>
		        </div>
		        <table cellpadding=""0"" cellspacing=""0"">
			        <tbody>
				        <tr>
					        <td>
						        <div style=""width:20px;height:1px""></div>
					        </td>
					        <td>
						        <img src=""..."" alt="""">
					        </td>
					        <td>
						        <a href=""javascript:...""><span class=""ContentTreeItem""><span class=""Name"">Node 2</span></span></a>
					        </td>
				        </tr>
			        </tbody>
		        </table>
	        </div>
        </div>
        "));       

        ltlTreeTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeTree.ToString());
        codeTree.Clear();        

        // The ASP.NET sample is a single tag because the nodes are built in code above, not in
        // markup.
        codeTree.Append(HTMLHelper.HTMLEncode(@"<cms:UITreeView runat=""server"" ID=""treeElem"" ShowLines=""true"" />"));

        ltlTreeTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeTree.ToString());
        codeTree.Clear();
    }

    void InitDropdownMenu()
    {
        
        // The last example. In the current call order it gets number 23.
        linkId++;

        ltlDropdownMenuTabHeading.Text = GetExampleTabsHeading(linkId);
        var codeDrop = new StringBuilder();
        codeDrop.Append(HTMLHelper.HTMLEncode(@"
        <div class=""btn-group context-menu"">
            <button type=""button"" class=""btn btn-default dropdown-toggle icon-only"" data-toggle=""dropdown"">
                <i aria-hidden=""true"" class=""icon-plus""></i>
                <span class=""sr-only"">Expand User menu</span>
            </button>
            <ul class=""dropdown-menu"" role=""menu"">
                <li><a href=""#"">Global Administrator</a></li>
                <li class=""divider""></li>
                <li>
                    <a id=""m_c_lnkUsers"" href=""javascript:..."">Impersonate</a>
                </li>
                <li><a href=""#"">Change language</a></li>
                <li class=""divider""></li>
                <li><a href=""#"">Sign out</a></li>
            </ul>
        </div>
        "));

        ltlDropdownMenuTabHtml.Text = GetExampleTabsCode(linkId, Enumlanguage.html, true, codeDrop.ToString());
        codeDrop.Clear();

        // Same menu as the HTML sample, except that the user menu title and the impersonate link
        // come from resource strings instead of literal text.
        codeDrop.Append(HTMLHelper.HTMLEncode(@"
        <div class=""btn-group context-menu"">
            <button type=""button"" class=""btn btn-default dropdown-toggle icon-only"" data-toggle=""dropdown"">
                <i aria-hidden=""true"" class=""icon-plus""></i>
                <span class=""sr-only"">Expand <%= GetString(""usermenu.title"") %></span>
            </button>
            <ul class=""dropdown-menu"" role=""menu"">
                <li><a href=""#"">Global Administrator</a></li>
                <li class=""divider""></li>
                <li>
                    <cms:LocalizedLinkButton ID=""lnkUsers"" runat=""server"" ResourceString=""users.impersonate"" />
                </li>
                <li><a href=""#"">Change language</a></li>
                <li class=""divider""></li>
                <li><a href=""#"">Sign out</a></li>
            </ul>
        </div>
        "));

        ltlDropdownMenuTabAspnet.Text = GetExampleTabsCode(linkId, Enumlanguage.aspnet, false, codeDrop.ToString());
        codeDrop.Clear();
    }

    #endregion

    #region "Helper methods"

    /// <summary>
    /// The member names are used as text, not only as values. They become pane ids ("html3"), CSS
    /// classes ("tabs_html", code class "html") and, uppercased, the single-tab label. Renaming a
    /// member changes all of these at once.
    /// </summary>
    enum Enumlanguage
    {
        html = 0,
        aspnet = 1,
    }
    /// <summary>
    /// Encodes the rendered markup and then removes every id, name and onclick attribute from it
    /// with one regex replace, so samples built from live controls leave out page-specific
    /// identifiers and script hooks. The returned string is the encoded, stripped text, ready to be
    /// placed into a code pane as is.
    /// </summary>
    private string RemoveAtributes(string element)
    {
        // Matches the attribute name, "=", an optional opening quote, then a value that grows one
        // character at a time until the next character would be a closing quote, a ">" or the
        // start of another attribute, and finally an optional closing quote. Tracing the text
        // id='a1' class='b': the match is id='a1', so ' class='b'' is left behind. The pattern is
        // applied to the encoded text.
        var rpattern = @"(id|name|onclick)=[""']?((?:.(?![""']?\s+(?:\S+)=|[>""']))+.)[""']?";
        var rformat = "";
        // Replacing each match with the empty format string deletes the attribute and its value.
        // The space in front of it is not part of the match, so it stays.
        var result = System.Text.RegularExpressions.Regex.Replace(HTMLHelper.HTMLEncode(element), rpattern, rformat);
        HTMLHelper.HTMLEncode(result);
        // The value returned is the regex result computed two lines above.
        return result;
    }
    /// <summary>
    /// Single-tab heading for examples that have only one language. Passing id 8 and html gives a
    /// link to "#html8" labeled "HTML", since the uppercased member name is the label. The tab is
    /// always marked active.
    /// </summary>
    private string GetExampleTabsHeading(int id, Enum language)
    {
        // Concatenating the enum into the string uses its member name, which produces the same
        // "html8" form that GetExampleTabsCode uses for the pane id.
        return @"<ul class=""nav nav-tabs"" role=""tablist""><li class=""tab_heading active""><a href=""#" + language + id + @""" role=""tab"" data-toggle=""tab"">" + language.ToString().ToUpperInvariant() + @"</a></li></ul>";
    }

    private string GetExampleTabsHeading(int id)
    {
        // Two-tab heading for examples with both samples. The HTML tab is active and links to
        // "#html{id}", and the ASP.NET tab links to "#aspnet{id}". These targets only work if
        // GetExampleTabsCode is called with the same id for both languages.
        return @"<ul class=""nav nav-tabs"" role=""tablist""><li class=""tab_heading active""><a href=""#html" + id + @""" role=""tab"" data-toggle=""tab"">HTML</a></li><li class=""tab_heading""><a href=""#aspnet" + id + @""" role=""tab"" data-toggle=""tab"">ASP.NET</a></li></ul>";
    }

    /// <summary>
    /// Wraps an already encoded sample in a tab pane whose id is the language name followed by the
    /// id. The component is inserted as is, so callers must encode markup first or it will be
    /// rendered instead of shown.
    /// </summary>
    private string GetExampleTabsCode(int id, Enum language, bool active, string component)
    {
        // Calling it with id 3, aspnet, false and x gives a div with class "tabs_aspnet tab-pane "
        // and id "aspnet3" around a pre/code block with class "aspnet" containing x. With active
        // set to true, the class ends in "active" instead, so that pane is shown first.
        return @"<div class=""tabs_" + language + @" tab-pane " + (active ? "active" : "") + @""" id=""" + language + id + @"""><div class=""tab_code""><pre><code class=""" + language + @""">" + component + @"</code></pre></div></div>";
    }

    #endregion
}
