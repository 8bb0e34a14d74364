using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using WinInstallerHelper;

namespace WebInstaller
{
    /// <summary>
    /// Represents component selector control.
    /// </summary>
    public class ComponentsTree : System.Windows.Forms.UserControl
    {
        #region "Constants"

        /// <summary>
        /// Modules node mark.
        /// </summary>
        private const string MODULES_NODE = "@";


        /// <summary>
        /// Examples node mark.
        /// </summary>
        private const string EXAMPLES_NODE = "@";

        #endregion


        #region "Variables"

        /// <summary>
        /// Backing delegate for the public AfterCheck event. elemTree_AfterCheck forwards every
        /// check change in the inner tree to it, with this control as sender.
        /// </summary>
        private System.Windows.Forms.TreeViewEventHandler mAfterCheck;

        /// <summary>
        /// Nodes depending on other nodes.
        /// </summary>
        private List<InstNode> dependNodes = null;

        /// <summary>
        /// Instance of parrent wizard form.
        /// </summary>
        private InstallerHelper mInstallerHelper = null;

        #endregion


        #region "Control variables"

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ExtendedTreeView elemTree;

        #endregion


        #region "Private classes"

        /// <summary>
        /// Custom node used to define allowed component to install.
        /// </summary>
        private class InstNode : TreeNode
        {
            #region "Variables"

            /// <summary>
            /// Tree node carrying a component code. Enabled and InheritCheckedFromParent together
            /// decide the text colour, and both also set the sort order used by InsertNode.
            /// </summary>
            private bool mEnabled = false;
            private bool mDefaultNode = false;

            #endregion


            #region "Public fields"

            /// <summary>
            /// System name of component (its code).
            /// </summary>
            public string ComponentName;

            /// <summary>
            /// Component selection inherited from parent node.
            /// </summary>
            public bool InheritCheckedFromParent = false;


            /// <summary>
            /// Specifies if component can be installed. Component is disabled by default.
            /// </summary>
            public bool Enabled
            {
                set
                {
                    mEnabled = value;
                    // Nodes that inherit their check state are always gray, even when enabled,
                    // because BeforeCheck forces them to follow their parent.
                    if ((value == false) || InheritCheckedFromParent)
                    {
                        this.ForeColor = Color.Gray;
                    }
                    else
                    {
                        this.ForeColor = Color.Black;
                    }

                }
                get
                {
                    return mEnabled;
                }
            }


            /// <summary>
            /// Specifies if component can be installed with parent node unchecked. Component is disabled by default.
            /// </summary>
            public bool? EnableIfParentUnchecked;


            /// <summary>
            /// Specifies if component is default displayed node and not pulled by asp.net installer.
            /// </summary>
            public bool DefaultNode
            {
                get
                {
                    return mDefaultNode;
                }
            }


            /// <summary>
            /// Componente with wich has to be installed this one.
            /// </summary>
            public string RequiresComponent = String.Empty;


            /// <summary>
            /// Componente which must exist for installation this one.
            /// </summary>
            public string DependsOnComponent = String.Empty;

            #endregion


            #region "Constructor"

            /// <summary>
            /// Default constructor.
            /// </summary>
            public InstNode()
            {
                ComponentName = String.Empty;
                // Goes through the setter, so a new empty node starts gray.
                this.Enabled = false;
                this.Checked = false;
                this.InheritCheckedFromParent = false;
            }


            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="text">Displayed text.</param>
            /// <param name="name">Component name.</param>                    
            /// <param name="dependsOn">Component is selectable when has value true.</param>
            /// <param name="defaultNode">Indicates default behavior of node.</param>
            /// <param name="enabled">Indicates if node is enabled.</param>
            /// <param name="check">Default check state.</param>
            /// <param name="inherCheckedFromParent">Specifies if check state if inherited from parent node.</param>
            public InstNode(string text, string name, string requiresComponent, string dependsOn, bool defaultNode, bool enabled, bool check, bool inherCheckedFromParent, bool? enableIfParentUnchecked)
                : base(text)
            {
                this.ComponentName = name;
                this.Checked = check;
                this.mDefaultNode = defaultNode;
                this.InheritCheckedFromParent = inherCheckedFromParent;
                this.EnableIfParentUnchecked = enableIfParentUnchecked;
                // Set after InheritCheckedFromParent because the setter reads it to pick the
                // colour. Swapping the two lines would leave inheriting nodes black.
                this.Enabled = enabled;
                this.RequiresComponent = requiresComponent;
                this.DependsOnComponent = dependsOn;
            }

            #endregion

            #region "Methods"

            /// <summary>
            /// Inserts node at right place.
            /// </summary>
            /// <param name="nd">Inserted node.</param>
            public void InsertNode(InstNode nd)
            {

                // Add node to empty collection
                if (this.Nodes.Count == 0)
                {
                    this.Nodes.Add(nd);
                }
                // Insert node to prepared place
                else
                {
                    bool done = false;
                    for (int i = 0; i < this.Nodes.Count; i++)
                    {
                        InstNode node = (InstNode)this.Nodes[i];
                        // Sort order is inheriting nodes first, then disabled before enabled, then
                        // by display text using a culture-sensitive compare. The new node goes
                        // before the first existing child it ranks ahead of. For example, enabled
                        // children "A" and "C" plus a new enabled "B" give "A", "B", "C". Every
                        // child is cast to InstNode.
                        if ((nd.InheritCheckedFromParent && !node.InheritCheckedFromParent) ||
                            ((nd.InheritCheckedFromParent == node.InheritCheckedFromParent) &&
                                (!nd.Enabled) && node.Enabled) ||
                            ((nd.InheritCheckedFromParent == node.InheritCheckedFromParent) &&
                             (nd.Enabled == node.Enabled) &&
                                (String.Compare(nd.Text, this.Nodes[i].Text) < 0)))
                        {
                            this.Nodes.Insert(i, nd);
                            done = true;
                            break;
                        }
                    }

                    // The node ranks after every existing child, so it goes last.
                    if (!done)
                    {
                        this.Nodes.Add(nd);
                    }
                }
            }


            /// <summary>
            /// Tests if specified code name is already under this node.
            /// </summary>
            /// <param name="codeName">Code name of node to search.</param>
            public bool IsSubNode(string codeName)
            {
                bool done = false;
                if (this.Nodes.Count > 0)
                {
                    InstNode nd = null;
                    foreach (TreeNode sndd in this.Nodes)
                    {
                        nd = (InstNode)sndd;
                        // Codes match case-insensitively and only among direct children, not
                        // deeper descendants.
                        if (String.Compare(nd.ComponentName, codeName, true) == 0)
                        {
                            done = true;
                            break;
                        }

                    }
                }
                return done;
            }

            #endregion
        }

        #endregion


        #region "Public properties"

        /// <summary>
        /// Gets or sets component installer helper.
        /// </summary>
        public InstallerHelper InstallerHelper
        {
            get
            {
                return mInstallerHelper;
            }
            set
            {
                // Only the first non-null helper is taken and builds the tree, and later
                // assignments are ignored, so the tree is never rebuilt. Assigning null leaves the
                // tree empty, and a later non-null value is still accepted.
                if (mInstallerHelper == null)
                {
                    mInstallerHelper = value;
                    this.InitTree();
                }
            }
        }

        #endregion


        #region "Public events"

        /// <summary>
        /// Occurs after a tree node's check box is checked.
        /// </summary>
        public event System.Windows.Forms.TreeViewEventHandler AfterCheck
        {
            add
            {
                mAfterCheck += value;
            }
            remove
            {
                mAfterCheck -= value;
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ComponentsTree()
        {
            InitializeComponent();
            // BeforeCheck is wired in InitializeComponent. AfterCheck is wired here to relay
            // changes to this control's own subscribers.
            this.elemTree.AfterCheck += new TreeViewEventHandler(this.elemTree_AfterCheck);
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns list of selected components.
        /// </summary>
        /// <param name="str">Component names are saved here to separated by ';' in each item.</param>
        /// <param name="node">Actual node.</param>        
        private void GetComponents(ref string str, TreeNode node, bool selectedOnly)
        {
            // With selectedOnly false, every coded node is listed whatever its check state.
            // Children are visited even when their parent is unchecked, in depth-first order.
            if (!selectedOnly || node.Checked)
            {
                string name = ((InstNode)node).ComponentName;
                if (name != null && name != String.Empty && name != MODULES_NODE && name != EXAMPLES_NODE && !(";" + str).Contains(";" + name + ";"))
                {
                    // Each code is followed by ';', so a checked core with a checked db gives
                    // "core;db;". A code shared by a group and its child, such as templ_BlankSite,
                    // is listed once; the node marks are no components.
                    str += ((InstNode)node).ComponentName + ";";
                }
            }

            // Go through all sub nodes
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode snode in node.Nodes)
                {
                    this.GetComponents(ref str, snode, selectedOnly);
                }
            }
        }


        /// <summary>
        /// Returns list of selected components.
        /// </summary>
        /// <param name="selectedOnly">If true returned are only selected components, if false all components are returned.</param>
        public string GetComponents(bool selectedOnly)
        {
            // Returns an empty string when nothing matches; otherwise the result always ends with
            // ';'.
            string str = String.Empty;
            foreach (TreeNode node in elemTree.Nodes)
            {
                this.GetComponents(ref str, node, selectedOnly);
            }
            return str;
        }


        /// <summary>
        /// Returns list of all components.
        /// </summary>
        public string GetAllComponents()
        {
            return this.GetComponents(false);
        }


        /// <summary>
        /// Returns list of selected components.
        /// </summary>
        public string GetSelectedComponents()
        {
            return this.GetComponents(true);
        }


        /// <summary>
        /// Sets status of componets.
        /// </summary>
        /// <param name="list">List of components to set</param>
        /// <param name="node">Actual node to test.</param>
        /// <param name="state">State to set.</param>
        /// <param name="captionSuffix">Suffix to add to node name.</param>
        /// <param name="commNode">Community node.</param>
        /// <param name="onlineNode">Online marketing node.</param>
        private void SetComponents(string list, TreeNode node, bool state, string captionSuffix, bool? bold, ref TreeNode commNode, ref TreeNode onlineNode)
        {
            // Get node data
            string name = ((InstNode)node).ComponentName;

            // The caller wraps the list as ";a;b;", so this test matches whole codes only, and
            // "mod_pm" does not match inside ";mod_pmx;".
            if (list.Contains(";" + name + ";"))
            {
                InstNode nd = (InstNode)node;

                // Default nodes keep their check state and caption; only their font may change.
                if (!nd.DefaultNode)
                {
                    nd.Checked = state;
                    // The suffix is appended on every matching call, so repeated calls stack it.
                    nd.Text += captionSuffix;
                }

                // Set bold node text
                if (bold != null && this.Font != null)
                {
                    // A style is applied only when it differs from the control font. When they
                    // already match, NodeFont is left as it was.
                    if (this.Font.Bold != bold)
                    {
                        if (bold != null && bold == true)
                        {
                            nd.NodeFont = new Font(this.Font, FontStyle.Bold);
                        }
                        else
                        {
                            nd.NodeFont = new Font(this.Font, FontStyle.Regular);
                        }
                    }
                }
            }
            // Go through all sub nodes
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode snode in node.Nodes)
                {
                    this.SetComponents(list, snode, state, captionSuffix, bold, ref commNode, ref onlineNode);
                }

                // Only nodes with children are recorded, so the 'i' children that share the
                // mod_community code are never taken for the group.
                InstNode n = (InstNode)node;
                if (n.ComponentName == "mod_community")
                {
                    commNode = node;
                }

                if (n.ComponentName == "mod_onlinemarketing")
                {
                    onlineNode = node;
                }
            }
        }

        private void HighlightParent(TreeNode parent)
        {
            if (parent != null)
            {
                // A parent is bold only if every child has an explicit bold NodeFont. Children
                // using the default font count as not bold.
                bool parentBold = true;

                // Test if all children are bold
                foreach (TreeNode ch in parent.Nodes)
                {
                    parentBold &= ((ch.NodeFont != null) && (ch.NodeFont.Bold));

                    if (!parentBold)
                    {
                        break;
                    }
                }

                // Nodes with no children
                if ((parent.Parent == null) && (parent.Nodes.Count == 0))
                {
                    // A root without children stays regular. A deeper childless node would pass
                    // the loop and turn bold.
                    parentBold = false;
                }

                // Set parent
                if (parentBold)
                {
                    parent.NodeFont = new Font(this.Font, FontStyle.Bold);
                }
                else
                {
                    parent.NodeFont = new Font(this.Font, FontStyle.Regular);
                }
            }
        }


        /// <summary>
        /// Sets components as selected or unselected.
        /// </summary>
        /// <param name="list">List of components to set.</param>
        /// <param name="state">State to set.</param>
        /// <param name="captionSuffix">Suffux to add to node name.</param>
        private void SetComponents(string list, bool state, string captionSuffix, bool? bold)
        {
            if (list != null)
            {
                // Checked is set on many nodes below, and setting it in code raises BeforeCheck.
                // The click handler is detached so it does not cascade to children and parents for
                // each change.
                this.elemTree.BeginUpdate();
                elemTree.BeforeCheck -= elemTree_BeforeCheck;
                // For example, "core;db;" becomes ";core;db;" and "db" becomes ";db;", which fits
                // the ";code;" test in the recursive overload.
                list = ";" + list.Trim(new char[] { ';' }) + ";";

                TreeNode commModules = null;
                TreeNode onlineModules = null;

                TreeNode commNode = null;
                TreeNode onlineNode = null;


                // Check/uncheck all
                foreach (TreeNode mainNode in elemTree.Nodes)
                {
                    // Prepare variables
                    commNode = null;
                    onlineNode = null;

                    // Both references are reset for each root. commModules and onlineModules keep
                    // only non-null matches, so the last root containing a group wins.
                    this.SetComponents(list, mainNode, state, captionSuffix, bold, ref commNode, ref onlineNode);

                    if (commNode != null)
                    {
                        commModules = commNode;
                    }

                    if (onlineNode != null)
                    {
                        onlineModules = onlineNode;
                    }
                }


                // Set children checked
                bool checkCommModules = true;

                if (commModules != null)
                {
                    foreach (TreeNode items in commModules.Nodes)
                    {
                        // Stays true when every child is checked, and also for an empty group.
                        checkCommModules &= items.Checked;

                        if (!checkCommModules)
                        {
                            break;
                        }
                    }

                    SetComponents(";mod_community;", commModules, checkCommModules, "", null, ref commNode, ref onlineNode);

                    for (int i = 0; i < commModules.Nodes.Count; i++)
                    {
                        InstNode node = (InstNode)commModules.Nodes[i];
                        // When every child is checked the children are disabled and grayed;
                        // otherwise they become enabled again.
                        node.Enabled = !checkCommModules;
                    }
                }

                // Starts from the community result, so it ends true only when every community
                // child and every online marketing child is checked.
                bool checkOnlineModules = checkCommModules;

                if (onlineModules != null)
                {
                    foreach (TreeNode items in onlineModules.Nodes)
                    {
                        checkOnlineModules &= items.Checked;

                        if (!checkOnlineModules)
                        {
                            break;
                        }
                    }

                    SetComponents(";mod_onlinemarketing;", onlineModules, checkOnlineModules, "", null, ref commNode, ref onlineNode);

                    for (int i = 0; i < onlineModules.Nodes.Count; i++)
                    {
                        InstNode node = (InstNode)onlineModules.Nodes[i];
                        // Same rule as the community group: all checked means the children are
                        // disabled.
                        node.Enabled = !checkOnlineModules;
                    }
                }


                // Highlight parents
                for (int i = elemTree.Nodes.Count - 1; i >= 0; i--)
                {
                    // Only the roots are re-evaluated for bold; deeper parents keep whatever the
                    // recursive pass set.
                    HighlightParent(elemTree.Nodes[i]);
                }


                if (commModules != null)
                {
                    // Re-derives the check state of the community group's ancestors from their
                    // children.
                    CheckUncheckParent(commModules);
                }

                // Reattached only after every programmatic change, and before EndUpdate repaints.
                elemTree.BeforeCheck += elemTree_BeforeCheck;
                this.elemTree.EndUpdate();
            }
        }


        /// <summary>
        /// Sets components as selected.
        /// </summary>
        /// <param name="list">List of components to select.</param>
        public void SelectComponents(string list, string captionSuffix, bool? bold)
        {
            this.SetComponents(list, true, captionSuffix, bold);
        }


        /// <summary>
        /// Sets components as unselected.
        /// </summary>
        /// <param name="list">List of components to deselect.</param>
        public void DeselectComponents(string list, string captionSuffix, bool? bold)
        {
            this.SetComponents(list, false, captionSuffix, bold);
        }


        /// <summary>
        /// Initializes the tree.
        /// </summary>
        protected void InitTree()
        {
            // Return if no installer helper exist
            if (mInstallerHelper == null)
            {
                return;
            }

            // Prepare default nodes
            elemTree.Nodes.Clear();
            // In column 0 the first character is a marker, followed by blanks giving depth and
            // then a resource key: no blank means a root, one blank a second-level row, two blanks
            // a third-level row. A row nests under the latest row one level up, so row order
            // matters. Column 1 is the component code. Column 2 is an optional "d<code>" or
            // "r<code>" link.
            string[,] defNodes = new string[,]
            {
                {"#StepSelectComponents.KenticoCMS", "core", String.Empty},
                {"# StepSelectComponents.DBSscripts", "db",  String.Empty},
                {"  StepSelectComponents.ContextHelp", "cnth", String.Empty},
                {"#StepSelectComponents.WebTemplates", "templ_BlankSite",  String.Empty},
                {"# WebTemplate.templ_BlankSite", "templ_BlankSite",  String.Empty},
                {"#StepSelectComponents.UICult", "ui_english",  String.Empty},
                {"# StepSelectComponents.EnEn", "ui_english",  String.Empty},
                {" StepSelectComponents.Modules", MODULES_NODE,  String.Empty},
                {"  StepSelectComponents.Biz", "mod_bizforms",  String.Empty},
                {"  StepSelectComponents.Blog", "mod_blogs",  String.Empty},
                {"  StepSelectComponents.Book", "mod_booking",  String.Empty},
                {"  StepSelectComponents.Comm", "mod_community",  String.Empty},
                {"i  StepSelectComponents.Departments", "mod_community",  String.Empty},
                {"i  StepSelectComponents.Friends", "mod_community",  String.Empty},
                {"i  StepSelectComponents.Groups", "mod_community",  String.Empty},
                {"d  StepSelectComponents.Forum", "mod_forums",  String.Empty},
                {"d  StepSelectComponents.Media", "mod_medialibrary",  String.Empty},
                {"d  StepSelectComponents.Board", "mod_messageboards",  String.Empty},
                {"d  StepSelectComponents.Poll", "mod_polls",  String.Empty},
                {"d  StepSelectComponents.Mess", "mod_messaging",  String.Empty},
                {"d  StepSelectComponents.PM", "mod_pm",  String.Empty},
                {"  StepSelectComponents.Ecom", "mod_ecommerce",  String.Empty},
                {"  StepSelectComponents.Notf", "mod_notification",  String.Empty},
                {"  StepSelectComponents.Share", "mod_sharepoint",  String.Empty},
                {"  StepSelectComponents.Stag", "mod_staging",  String.Empty},
                {"  StepSelectComponents.WebDAV", "mod_webdav",  String.Empty},
                {"  StepSelectComponents.Online", "mod_onlinemarketing",  String.Empty},
                {"d  StepSelectComponents.News", "mod_newsletters",  String.Empty},
                {"d  StepSelectComponents.Rep", "mod_reporting",  String.Empty},              
                {"#StepSelectComponents.SpellDict", "spell_english",  String.Empty},
                {"# StepSelectComponents.SEnGb", "spell_english", String.Empty},
                {"#StepSelectComponents.WindowsServices", "mod_windowsservices", String.Empty},
            };

            // Init nodes
            InstNode node = null;
            InstNode parent = null;
            InstNode subParent = null;
            // Construct nodes
            for (int i = 0; i < defNodes.GetLength(0); i++)
            {
                string text = defNodes[i, 0];
                // Drops the marker and blanks to get the resource key for the caption.
                string displayName = ResHelper.GetString(text.Substring(1).Trim());

                string name = defNodes[i, 1];
                string requires = string.Empty;
                string dependsOn = string.Empty;
                bool enableIfParentUnchecked = false;

                // Extract dependency & reguirements
                string requiresOrDependsOn = defNodes[i, 2].Trim();
                if (!string.IsNullOrEmpty(requiresOrDependsOn))
                {
                    // "d<code>" fills DependsOnComponent and "r<code>" fills RequiresComponent.
                    // Any other first letter is ignored. Either kind puts the node in dependNodes.
                    if (requiresOrDependsOn[0] == 'd')
                    {
                        dependsOn = requiresOrDependsOn.Substring(1);
                        enableIfParentUnchecked = true;
                    }
                    else if (requiresOrDependsOn[0] == 'r')
                    {
                        requires = requiresOrDependsOn.Substring(1);
                        enableIfParentUnchecked = true;
                    }
                }

                // Marker flags: '#' makes a default node; ' ' or '.' makes it enabled; '#' or '.'
                // makes it checked; 'i' makes it inherit; 'd' makes it enabled only while its
                // parent is unchecked, otherwise that flag is null.
                node = new InstNode(displayName,
                                    name,
                                    requires,
                                    dependsOn,
                                    ((text[0] == '#')),
                                    ((text[0] == ' ') || (text[0] == '.')),
                                    ((text[0] == '#') || (text[0] == '.')),
                                    ((text[0] == 'i')),
                                    (text[0] == 'd') ? true : (bool?)null);

                // Add node to dependent items if has some dependency
                if (enableIfParentUnchecked)
                {
                    // Created lazily. It stays null when no row has a link, and BeforeCheck then
                    // skips requirement handling.
                    if (dependNodes == null)
                    {
                        dependNodes = new List<InstNode>();
                    }

                    dependNodes.Add(node);
                }

                // Expand community node
                if (name == "mod_community")
                {
                    node.ExpandAll();
                }

                // Determine parent
                if (text[2] == ' ')
                {
                    // Two blanks after the marker: the row nests under the latest second-level
                    // row. If there is none yet, the row is dropped.
                    if (subParent != null)
                    {
                        subParent.InsertNode(node);
                    }
                }
                else if (text[1] == ' ')
                {
                    if (parent != null)
                    {
                        // One blank: the row becomes the parent for the following third-level
                        // rows.
                        subParent = node;
                        parent.InsertNode(node);
                    }
                }
                else
                {
                    // No blank: a new root that later rows nest under.
                    parent = node;
                    this.elemTree.Nodes.Add(node);
                }
            }

            // Init dynamic items (templates, culturess)
            var webTemplates = (InstNode)elemTree.Nodes[1];
            var resource = (InstNode)elemTree.Nodes[2];
            var dictionaries = (InstNode)elemTree.Nodes[4];
            // Indexes 1, 2 and 4 above follow the order of root rows in the table (core,
            // templates, UI cultures, modules, spell dictionaries). Moving a root row means
            // updating them.
            this.InitDynamicItems(webTemplates, resource, dictionaries);
        }


        /// <summary>
        /// Check/unchceck children nodes.
        /// </summary>
        private void CheckChildren(TreeNode currentNode, bool check)
        {
            // Called only while BeforeCheck is detached, so these Checked changes do not re-run
            // the handler.
            if ((currentNode != null) && (currentNode.Nodes.Count > 0))
            {
                // Go recursively through all children
                InstNode node;
                foreach (TreeNode childNode in currentNode.Nodes)
                {
                    node = (InstNode)childNode;
                    
                    // Enabled if parent is unchecked
                    if (node.EnableIfParentUnchecked == true)
                    {
                        // Only 'd' nodes change availability: enabled when the parent is being
                        // unchecked, disabled when it is checked.
                        node.Enabled = !check && (node.EnableIfParentUnchecked == true);
                    }

                    childNode.Checked = check;
                    if (childNode.Nodes != null)
                    {
                        // Passes the child's new state down, so the whole subtree ends with the
                        // same state.
                        this.CheckChildren(childNode, childNode.Checked);
                    }
                }
            }
        }


        /// <summary>
        /// Checcks/unchecks node's parent.
        /// </summary>
        private void CheckUncheckParent(TreeNode currentNode)
        {
            if ((currentNode != null) && (currentNode.Parent != null))
            {
                var node = (InstNode)currentNode;
                // Only enabled nodes not enabled by unchecked parent affect the parent
                if (!node.Enabled || (node.EnableIfParentUnchecked == true))
                {
                    return;
                }

                // The parent becomes checked when every sibling is checked, unchecked when none
                // is, and is left alone when they are mixed.
                bool checkParent = true;
                bool uncheckParent = true;

                // Estimate if parent of parent node has to be checked recursively
                foreach (TreeNode childNode in currentNode.Parent.Nodes)
                {
                    if (childNode.Checked)
                    {
                        uncheckParent = false;
                    }
                    else
                    {
                        checkParent = false;
                    }
                }
                if (checkParent)
                {
                    currentNode.Parent.Checked = true;
                }

                if (uncheckParent)
                {
                    currentNode.Parent.Checked = false;
                }

                // Recursive call
                this.CheckUncheckParent(currentNode.Parent);
            }
        }


        /// <summary>
        /// Check bount node children.
        /// </summary>
        private void elemTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Setting Checked in code raises BeforeCheck again. Detaching stops this handler from
            // re-entering for each node it changes.
            elemTree.BeforeCheck -= elemTree_BeforeCheck;

            var node = (InstNode)e.Node;
            if (node.InheritCheckedFromParent)
            {
                if (node.Parent != null)
                {
                    // Inheriting nodes cannot be toggled directly; the click is cancelled and the
                    // node mirrors its parent.
                    e.Cancel = true;
                    node.Checked = node.Parent.Checked;
                }
            }
            else
            {
                if (node.Enabled)
                {
                    // The click is cancelled and the toggle is done here, so CheckChildren and
                    // CheckUncheckParent see the new state.
                    e.Cancel = true;
                    e.Node.Checked = !e.Node.Checked;

                    CheckChildren(e.Node, e.Node.Checked);
                    CheckUncheckParent(e.Node);
                }
                else
                {
                    // Disabled nodes skip the cascade to children; only their ancestors are
                    // re-evaluated.
                    e.Cancel = false;
                    e.Node.Checked = !e.Node.Checked;
                    CheckUncheckParent(e.Node);
                }
            }

            // Check requiermemnts
            if (!String.IsNullOrEmpty(node.RequiresComponent) && node.Checked && dependNodes != null)
            {
                // Runs once the state is settled. Checking a node checks the component it
                // requires, matched case-insensitively and only among dependNodes.
                foreach (InstNode dependNode in dependNodes)
                {
                    if (dependNode.ComponentName.Equals(node.RequiresComponent, StringComparison.InvariantCultureIgnoreCase))
                    {
                        dependNode.Checked = true;
                    }
                }
            }

            // Check dependencies
            if (!String.IsNullOrEmpty(node.DependsOnComponent) && !node.Checked && dependNodes != null)
            {
                // Unchecking a node unchecks the component it depends on, matched the same way.
                // These changes happen with the handler detached, so they do not cascade further.
                foreach (InstNode dependNode in dependNodes)
                {
                    if (dependNode.ComponentName.Equals(node.DependsOnComponent, StringComparison.InvariantCultureIgnoreCase))
                    {
                        dependNode.Checked = false;
                    }
                }
            }

            elemTree.BeforeCheck += elemTree_BeforeCheck;
        }


        /// <summary>
        /// Checks are there any new node.
        /// </summary>
        /// <param name="list">Types</param>
        /// <param name="parentNode">Node to be extended.</param>
        /// <param name="prefix">Prefix to be added in front of node name.</param>
        private void AddComponents(string list, InstNode parentNode, string prefix)
        {
            // A null list adds nothing.
            if (list != null)
            {
                // Leading and trailing ';' are removed before splitting, so "a;b;" yields "a" and
                // "b".
                list = list.Trim(new char[] { ';' });
                string[] subs = list.Split(new char[] { ';' });

                InstNode child;
                foreach (string item in subs)
                {
                    // Codes already among the direct children, compared case-insensitively, are
                    // skipped, so table rows such as templ_BlankSite are not duplicated.
                    if (!parentNode.IsSubNode(item))
                    {
                        // Dynamic items are enabled and checked. The caption is looked up under
                        // prefix plus code, for example "WebTemplate.templ_BlankSite".
                        child = new InstNode(ResHelper.GetString(prefix + item), item, String.Empty, String.Empty, false, true, true, false, false);
                        parentNode.InsertNode(child);
                    }
                }
            }
        }


        /// <summary>
        /// Generates tree nodes - usin dynamic data.
        /// </summary>
        private void InitDynamicItems(InstNode webTemplatesNode, InstNode resourcedNode, InstNode dictionariesNode)
        {
            // Templates, UI cultures and spell dictionaries are filled from the helper, each given
            // as a ';'-separated code list.
            string sites = mInstallerHelper.GetListOfSites();
            this.AddComponents(sites, webTemplatesNode, "WebTemplate.");

            string resources = mInstallerHelper.GetListOfCultures();
            this.AddComponents(resources, resourcedNode, "Resource.");

            string dictionaries = mInstallerHelper.GetListOfDictionaries();
            this.AddComponents(dictionaries, dictionariesNode, "Spell.");
        }


        /// <summary>
        /// Raises the AfterCheck event.
        /// </summary>
        protected void elemTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (mAfterCheck != null)
            {
                // Replaces the sender with this control, so subscribers see ComponentsTree; the
                // event args pass through unchanged.
                mAfterCheck(this, (TreeViewEventArgs) e);
            }
        }

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region "Component Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.elemTree = new ExtendedTreeView();
            this.SuspendLayout();
            // 
            // elemTree
            // 
            this.elemTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elemTree.CheckBoxes = true;
            this.elemTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elemTree.Location = new System.Drawing.Point(0, 0);
            this.elemTree.Name = "elemTree";
            this.elemTree.Size = new System.Drawing.Size(353, 343);
            this.elemTree.TabIndex = 0;
            this.elemTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.elemTree_BeforeCheck);
            // 
            // ComponentsTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elemTree);
            this.Name = "ComponentsTree";
            this.Size = new System.Drawing.Size(353, 343);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
