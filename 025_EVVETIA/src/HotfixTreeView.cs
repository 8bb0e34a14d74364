using System;
using System.Windows.Forms;

namespace EVVETIA
{
    /// <summary>
    /// Raised when a hotfix node is selected.
    /// </summary>
    public delegate void HotfixNodeSelected(HotfixTreeView.HotfixNode node, bool dummyRefresh);

    /// <summary>
    /// Raised when an upgrade node is selected.
    /// </summary>
    public delegate void UpgradeNodeSelected(HotfixTreeView.UpgradeNode node, bool dummyRefresh);

    /// <summary>
    /// Raised when the hotfix branch is selected.
    /// </summary>
    public delegate void HotfixBranchSelected(HotfixTreeView.HotfixBranch node);

    /// <summary>
    /// Raised when the upgrade branch is selected.
    /// </summary>
    public delegate void UpgradeBranchSelected(HotfixTreeView.UpgradeBranch node);

    /// <summary>
    /// Raised when a major version node of the hotfix branch is selected.
    /// </summary>
    public delegate void HotfixMajorVersionSelected(HotfixTreeView.HotfixMajorVersion node);


    /// <summary>
    /// Tree of available hotfixes (grouped by main version) and upgrades.
    /// </summary>
    public class HotfixTreeView : TreeView
    {
        #region "Node types"

        /// <summary>
        /// Hotfix node.
        /// </summary>
        public class HotfixNode : TreeNode
        {
            /// <summary>
            /// GUID of the hotfix item.
            /// </summary>
            public Guid GUID { get; private set; }

            /// <summary>
            /// Full version of the hotfix (e.g. 13.0.5).
            /// </summary>
            public string FullVersion { get; private set; }

            public HotfixNode(string fullVersion, string displayName, Guid guid)
                : base(String.IsNullOrEmpty(displayName) ? fullVersion : displayName)
            {
                FullVersion = fullVersion;
                GUID = guid;
            }
        }


        /// <summary>
        /// Upgrade node.
        /// </summary>
        public class UpgradeNode : TreeNode
        {
            /// <summary>
            /// GUID of the upgrade item.
            /// </summary>
            public Guid GUID { get; private set; }

            public UpgradeNode(string fromVersion, string toVersion, string displayName, Guid guid)
                : base(String.IsNullOrEmpty(displayName) ? fromVersion + " -> " + toVersion : displayName)
            {
                GUID = guid;
            }
        }


        /// <summary>
        /// Branch holding the hotfixes.
        /// </summary>
        public class HotfixBranch : TreeNode
        {
            public HotfixBranch()
                : base(ResHelper.GetString("evvetia.hotfixestree"))
            {
            }
        }


        /// <summary>
        /// Branch holding the upgrades.
        /// </summary>
        public class UpgradeBranch : TreeNode
        {
            public UpgradeBranch()
                : base(ResHelper.GetString("evvetia.upgradestree"))
            {
            }
        }


        /// <summary>
        /// Main version node (e.g. 13.0) of the hotfix branch.
        /// </summary>
        public class HotfixMajorVersion : TreeNode
        {
            public HotfixMajorVersion(string mainVersion)
                : base(mainVersion)
            {
            }
        }

        #endregion


        #region "Events"

        public event HotfixNodeSelected OnHotfixNodeSelected;

        public event UpgradeNodeSelected OnUpgradeNodeSelected;

        public event HotfixBranchSelected OnHotfixBranchSelected;

        public event UpgradeBranchSelected OnUpgradeBranchSelected;

        public event HotfixMajorVersionSelected OnHotfixMajorVersionSelected;

        #endregion


        #region "Methods"

        /// <summary>
        /// Removes all nodes.
        /// </summary>
        public void Clear()
        {
            Nodes.Clear();
        }


        /// <summary>
        /// Inserts the hotfix node under the hotfix branch and its main version.
        /// </summary>
        public void InsertNode(HotfixNode node)
        {
            string fullVersion = node.FullVersion ?? String.Empty;
            int lastDot = fullVersion.LastIndexOf('.');
            string mainVersion = (lastDot > 0) ? fullVersion.Substring(0, lastDot) : fullVersion;

            TreeNode branch = GetOrAdd(Nodes, n => n is HotfixBranch, () => new HotfixBranch());
            TreeNode major = GetOrAdd(branch.Nodes, n => (n is HotfixMajorVersion) && (n.Text == mainVersion), () => new HotfixMajorVersion(mainVersion));
            major.Nodes.Add(node);
        }


        /// <summary>
        /// Inserts the upgrade node under the upgrade branch.
        /// </summary>
        public void InsertNode(UpgradeNode node)
        {
            GetOrAdd(Nodes, n => n is UpgradeBranch, () => new UpgradeBranch()).Nodes.Add(node);
        }


        /// <summary>
        /// Expands the branches and their main versions.
        /// </summary>
        public void ExpandFirstLevel()
        {
            foreach (TreeNode node in Nodes)
            {
                node.Expand();
                foreach (TreeNode child in node.Nodes)
                {
                    if (child is HotfixMajorVersion)
                    {
                        child.Expand();
                    }
                }
            }
        }


        /// <summary>
        /// Returns the GUID of the selected hotfix or upgrade, or an empty GUID.
        /// </summary>
        public Guid GetSelectedGUID()
        {
            if (SelectedNode is HotfixNode)
            {
                return ((HotfixNode)SelectedNode).GUID;
            }
            if (SelectedNode is UpgradeNode)
            {
                return ((UpgradeNode)SelectedNode).GUID;
            }
            return Guid.Empty;
        }


        /// <summary>
        /// Raises the selection event of the selected node again.
        /// </summary>
        /// <param name="dummyRefresh">If true, the listeners keep their current choices</param>
        public void RefreshSelectedNode(bool dummyRefresh)
        {
            RaiseSelected(SelectedNode, dummyRefresh);
        }


        /// <summary>
        /// Returns the hotfix or upgrade node of the given GUID.
        /// </summary>
        public TreeNode GetNodeByGUID(Guid guid)
        {
            return FindNode(Nodes, guid);
        }


        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            RaiseSelected(e.Node, false);
        }


        private void RaiseSelected(TreeNode node, bool dummyRefresh)
        {
            if ((node is HotfixNode) && (OnHotfixNodeSelected != null))
            {
                OnHotfixNodeSelected((HotfixNode)node, dummyRefresh);
            }
            else if ((node is UpgradeNode) && (OnUpgradeNodeSelected != null))
            {
                OnUpgradeNodeSelected((UpgradeNode)node, dummyRefresh);
            }
            else if ((node is HotfixBranch) && (OnHotfixBranchSelected != null))
            {
                OnHotfixBranchSelected((HotfixBranch)node);
            }
            else if ((node is UpgradeBranch) && (OnUpgradeBranchSelected != null))
            {
                OnUpgradeBranchSelected((UpgradeBranch)node);
            }
            else if ((node is HotfixMajorVersion) && (OnHotfixMajorVersionSelected != null))
            {
                OnHotfixMajorVersionSelected((HotfixMajorVersion)node);
            }
        }


        private static TreeNode FindNode(TreeNodeCollection nodes, Guid guid)
        {
            foreach (TreeNode node in nodes)
            {
                if (((node is HotfixNode) && (((HotfixNode)node).GUID == guid)) || ((node is UpgradeNode) && (((UpgradeNode)node).GUID == guid)))
                {
                    return node;
                }

                TreeNode found = FindNode(node.Nodes, guid);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }


        private static TreeNode GetOrAdd(TreeNodeCollection nodes, Func<TreeNode, bool> match, Func<TreeNode> create)
        {
            foreach (TreeNode node in nodes)
            {
                if (match(node))
                {
                    return node;
                }
            }

            TreeNode added = create();
            nodes.Add(added);
            return added;
        }

        #endregion
    }
}
