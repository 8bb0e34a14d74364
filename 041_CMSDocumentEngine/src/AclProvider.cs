using System;
using System.Collections;
using System.Data;
using System.Web;

using CMS.Synchronization;
using CMS.SettingsProvider;
using CMS.SiteProvider;
using CMS.WorkflowEngine;
using CMS.DataEngine;
using CMS.GlobalHelper;


namespace CMS.DocumentEngine
{
    /// <summary>
    /// Handles Access Control List.
    /// Each node has the same access permissions as the node above it by default, but it is also possible to change the settings for each node.
    /// </summary>
    public class AclProvider
    {
        #region "Variables"

        /// <summary>
        /// Default value of allowed/denied permissions.
        /// </summary>
        public const int PERMISSIONS_UNDEFINED = -1;

        protected TreeProvider mTreeProvider = null;

        #endregion


        #region "Properties"

        /// <summary>
        /// TreeProvider wrapped by this ACL provider.
        /// </summary>
        public TreeProvider TreeProvider
        {
            get
            {
                return mTreeProvider ?? (mTreeProvider = new TreeProvider());
            }
            set
            {
                mTreeProvider = value;
            }
        }

        #endregion


        /// <summary>
        /// Provider constructor.
        /// </summary>
        /// <param name="treeProvider">Tree provider to use as a source of authentication data</param>
        public AclProvider(TreeProvider treeProvider)
        {
            this.TreeProvider = treeProvider;
        }


        /// <summary>
        /// Gets ACL Items of the node.
        /// </summary>
        /// <param name="nodeId">ID of the tree node</param>
        /// <returns>DataSet of ACL items matching the criteria</returns>
        public virtual DataSet GetACLItems(int nodeId)
        {
            return GetACLItems(nodeId, null, null, 0, null);
        }


        /// <summary>
        /// Gets ACL Items of the node.
        /// </summary>
        /// <param name="nodeId">ID of the tree node</param>
        /// <param name="where">Filter condition</param>
        /// <param name="orderBy">Order by clause</param>
        /// <param name="topN">Limits the number of returned results</param>
        /// <param name="columns">Columns to return</param>
        /// <returns>DataSet of ACL items matching the criteria</returns>
        public virtual DataSet GetACLItems(int nodeId, string where, string orderBy, int topN, string columns)
        {
            return GetACLItems(nodeId, where, orderBy, topN, columns, true);
        }


        /// <summary>
        /// Gets ACL Items of the node.
        /// </summary>
        /// <param name="nodeId">ID of the tree node</param>
        /// <param name="where">Filter condition</param>
        /// <param name="orderBy">Order by clause</param>
        /// <param name="topN">Limits the number of returned results</param>
        /// <param name="columns">Columns to return</param>
        /// <param name="includeInherited">Include inherited items</param>
        /// <returns>DataSet of ACL items matching the criteria</returns>
        public virtual DataSet GetACLItems(int nodeId, string where, string orderBy, int topN, string columns, bool includeInherited)
        {
            DataRow drNodeAx;
            if (includeInherited)
            {
                // Get node and ACL data
                drNodeAx = GetNodeAndAcl(nodeId, "ACLInheritedACLs, ACLID");
                if (drNodeAx != null)
                {
                    // If ACL is Inherited we need to find out all inherited ACLItemis
                    string strNodeAclIds = drNodeAx["ACLID"].ToString();
                    string strInheritedAclIds = drNodeAx["ACLInheritedACLs"].ToString();
                    if (strInheritedAclIds.Trim() == "")
                    {
                        strInheritedAclIds += strNodeAclIds;
                    }
                    else
                    {
                        strInheritedAclIds += "," + strNodeAclIds;
                    }

                    // Prepare where condition to get all items of the ACL
                    where = SqlHelperClass.AddWhereCondition(where, "ACLID IN (" + strInheritedAclIds + ")");
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Prepare where condition to get only own ACL
                where = SqlHelperClass.AddWhereCondition(where, "ACLOwnerNodeID = " + nodeId);
            }

            // Execute query
            DataSet ds = ConnectionHelper.ExecuteQuery("CMS.ACLItem.selectaclitemsandoperators", null, where, orderBy, topN, columns);
            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                return ds;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Gets collection of visible ACL items for given user
        /// </summary>
        /// <param name="aclId">ACL ID</param>
        /// <param name="userInfo">User info object</param>
        [Obsolete("This method is obsolete. Use GetACLItems(aclId, userInfo, siteId) instead.")]
        public virtual DataSet GetACLItems(int aclId, UserInfo userInfo)
        {
            return GetACLItems(aclId, userInfo, 0);
        }


        /// <summary>
        /// Gets collection of visible ACL items for given user
        /// </summary>
        /// <param name="aclId">ACL ID</param>
        /// <param name="userInfo">User info object</param>
        /// <param name="siteId">if provided, ACLItems for specific site are returned</param>
        public virtual DataSet GetACLItems(int aclId, UserInfo userInfo, int siteId)
        {
            DataSet ds = null;

            // Try to get the result from stock
            string key = GetACLItemsKey(userInfo.UserID, aclId, siteId);

            if (RequestStockHelper.Contains(key))
            {
                // Get DataSet From Stock
                ds = (DataSet)RequestStockHelper.GetItem(key);
            }
            else
            {
                IDataClass aclObj = DataClassFactory.NewDataClass("cms.acl", aclId);
                if (!aclObj.IsEmpty())
                {
                    string inheritedAcls = ValidationHelper.GetString(aclObj.GetValue("ACLInheritedACLs"), "");
                    string aclIDs = MergeACLs(inheritedAcls, aclId);

                    // Execute query
                    ds = GetACLItemsInternal(aclIDs, userInfo, siteId);

                    // Save DataSet into Stock
                    RequestStockHelper.Add(key, ds);
                }
            }

            return ds;
        }


        /// <summary>
        /// Gets collection of visible ACL items for given user
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="userInfo">User info object</param>
        /// <param name="siteId">Site ID</param>
        public virtual DataSet GetACLItems(TreeNode node, UserInfo userInfo, int siteId)
        {
            DataSet ds = null;

            DataRow dr = GetNodeAndAcl(node.NodeID, "ACLInheritedACLs, ACLID");
            if (dr != null)
            {
                int aclId = Convert.ToInt32(dr["ACLID"]);

                // Try to get the result from stock
                string key = GetACLItemsKey(userInfo.UserID, aclId, node.NodeSiteID);

                if (RequestStockHelper.Contains(key))
                {
                    // Get DataSet From Stock
                    ds = (DataSet)RequestStockHelper.GetItem(key);
                }
                else
                {
                    // Get merged ACLs
                    string inheritedAcls = dr["ACLInheritedACLs"].ToString();
                    string aclIds = MergeACLs(inheritedAcls, aclId);

                    // Execute query
                    ds = GetACLItemsInternal(aclIds, userInfo, node.NodeSiteID);

                    // Save DataSet into Stock
                    RequestStockHelper.Add(key, ds);
                }
            }

            return ds;
        }


        /// <summary>
        /// Invalidates permissions for the given user and node
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="treeNode">Tree node</param>
        public virtual void InvalidateACLItems(int userId, TreeNode treeNode)
        {
            if (treeNode != null)
            {
                int aclId = treeNode.GetIntegerValue("NodeACLID");
                string key = GetACLItemsKey(userId, aclId, treeNode.NodeSiteID);
                if (RequestStockHelper.Contains(key))
                {
                    RequestStockHelper.Remove(key);
                }
            }
        }


        /// <summary>
        /// Restore permissions inheritance
        /// </summary>
        /// <param name="node">Node</param>
        public virtual void RestoreInheritance(TreeNode node)
        {
            // Ensure transaction
            using (CMSTransactionScope tr = new CMSTransactionScope())
            {
                if (node.NodeParentID == 0)
                {
                    return;
                }

                // Get node ACL
                DataRow drNodeAcl = GetNodeAndAcl(node.NodeID, "ACLID");

                // Get parent node ACL
                DataRow drParentAcl = GetNodeAndAcl(node.NodeParentID, "ACLInheritedACLs, ACLID");
                if (drParentAcl != null)
                {
                    string inheritedAcls = ValidationHelper.GetString(DataHelper.GetDataRowValue(drParentAcl, "ACLInheritedACLs"), "");
                    string aclId = ValidationHelper.GetString(DataHelper.GetDataRowValue(drParentAcl, "ACLID"), "");

                    // Add parent ID
                    if (!("," + inheritedAcls + ",").Contains("," + aclId + ","))
                    {
                        if (inheritedAcls != "")
                        {
                            inheritedAcls += ",";
                        }

                        inheritedAcls += aclId;
                    }

                    // Restore permissions only if defined
                    int nodeAclId = ValidationHelper.GetInteger(drNodeAcl["ACLID"], 0);
                    if (nodeAclId != 0)
                    {
                        // Set node information
                        IDataClass nodeAcl = DataClassFactory.NewDataClass("cms.acl", nodeAclId);
                        nodeAcl.SetValue("ACLInheritedACLs", inheritedAcls);
                        nodeAcl.Update();

                        // Propagate changes
                        PropagateAclId(node, nodeAclId, nodeAclId, inheritedAcls);
                    }
                }
                else
                {
                    // Remove Node ACL reference
                    int aclId = ValidationHelper.GetInteger(drNodeAcl["ACLID"], 0);
                    if (aclId != 0)
                    {
                        node.SetValue("NodeACLID", DBNull.Value);
                        node.Update(false);
                        ClearACLItems(aclId);
                        IDataClass acl = DataClassFactory.NewDataClass("cms.acl", aclId);
                        acl.Delete();
                    }
                }

                // Commit
                tr.Commit();
            }
        }


        /// <summary>
        /// Breaks inheritance for the specified node and creates a new inherited ACL instance
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="copyParentPermissions">Indicates if parent ACL should be copied</param>
        public virtual int BreakInherintance(TreeNode node, bool copyParentPermissions)
        {
            int result = 0;

            using (CMSTransactionScope tr = new CMSTransactionScope())
            {
                // Get node ACL IDs
                DataSet dsNodeAcl = GetACLItems(node.NodeID, null, "Operator ASC", 0, "ACLOwnerNodeID, Operator, Allowed, Denied");

                // Ensure own ACL instance
                result = EnsureOwnAcl(node);

                // Get current ACL info
                DataRow dr = GetNodeAndAcl(node.NodeID, "ACLInheritedACLs");

                // Break inheritance
                IDataClass acl = DataClassFactory.NewDataClass("cms.acl", result);
                acl.SetValue("ACLInheritedACLs", "");
                acl.Update();


                // Clear optimizer settings
                string inheritedAcls;
                if (dr != null)
                {
                    inheritedAcls = ValidationHelper.GetString(dr["ACLInheritedACLs"], "");
                    RemoveAclIds(node, inheritedAcls);
                }

                ClearACLItems(result);

                // Get source node ID from dataset
                int sourceNodeID = node.NodeID;

				// Copy permissions from parent node if not set explicitly
				if (!DataHelper.DataSourceIsEmpty(dsNodeAcl))
				{
					DataTable dt = dsNodeAcl.Tables[0];
					int i = 0;
					while (i < dt.Rows.Count)
					{
						// Get acl owner
						int aclOwner = ValidationHelper.GetInteger(dt.Rows[i]["ACLOwnerNodeID"], 0);

						// Copy permissions from parent node if not set explicitly
						if (copyParentPermissions || (aclOwner == sourceNodeID))
						{
							// Intialize
							int allowed = 0;
							int denied = 0;
							
							// Create new ACL Item
							IDataClass aclItem = DataClassFactory.NewDataClass("cms.aclitem");
							aclItem.SetValue("ACLID", result);

							// Parse operator
							string op = dt.Rows[i]["Operator"].ToString();
							if (op.StartsWithCSafe("U"))
							{
								aclItem.SetValue("UserID", int.Parse(op.Substring(1)));
								aclItem.SetValue("RoleID", null);
							}
							else
							{
								aclItem.SetValue("UserID", null);
								aclItem.SetValue("RoleID", int.Parse(op.Substring(1)));
							}

							// Set aclitem properties
							aclItem.SetValue("LastModified", DateTime.Now);
							aclItem.SetValue("LastModifiedByUserID", TreeProvider.UserInfo.UserID);

							string op1 = (string)dt.Rows[i]["Operator"];
							do
							{
								// Up to UI layer to resolve permission priority over roles
								if (copyParentPermissions || (ValidationHelper.GetInteger(dt.Rows[i]["ACLOwnerNodeID"], 0) == sourceNodeID))
								{
									allowed |= (int)dt.Rows[i]["Allowed"];
									denied |= (int)dt.Rows[i]["Denied"];
								}
								i++;
							} while ((i < dt.Rows.Count) && (dt.Rows[i]["Operator"].ToString() == op1));

							aclItem.SetValue("Allowed", allowed);
							aclItem.SetValue("Denied", denied);
							aclItem.Insert();
						}
						else
						{
							i++;
						}
					}
				}

                // Commit
                tr.Commit();
            }

            return result;
        }


        /// <summary>
        /// Removes given ACL ID
        /// </summary>
        /// <param name="aclId">ACL ID</param>
        public virtual void ClearACLItems(int aclId)
        {
            QueryDataParameters parameters = new QueryDataParameters();
            parameters.Add("@ACLID", aclId);
            ConnectionHelper.ExecuteQuery("cms.aclitem.deletebyaclid", parameters);
        }


        /// <summary>
        /// Set the user permissions
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="allowed">Allowed value</param>
        /// <param name="denied">Denied value</param>
        /// <param name="userInfo">User</param>
        public virtual void SetUserPermissions(TreeNode node, int allowed, int denied, UserInfo userInfo)
        {
            SetOperatorPermissions(node, allowed, denied, userInfo, 0);
        }


        /// <summary>
        /// Set the role permissions
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="allowed">Allowed value</param>
        /// <param name="denied">Denied value</param>
        /// <param name="roleId">Role Id</param>
        public virtual void SetRolePermissions(TreeNode node, int allowed, int denied, int roleId)
        {
            SetOperatorPermissions(node, allowed, denied, null, roleId);
        }


        /// <summary>
        /// Ensures that the specified node has its own ACL instance
        /// </summary>
        /// <param name="node">Node</param>
        public virtual int EnsureOwnAcl(TreeNode node)
        {
            int aclId = 0;
            DataRow dr = GetNodeAndAcl(node.NodeID, "ACLOwnerNodeID, NodeID, ACLID, ACLInheritedACLs");
            if (dr == null)
            {
                IDataClass acl = DataClassFactory.NewDataClass("cms.acl");
                acl.SetValue("ACLOwnerNodeID", node.NodeID);
                acl.SetValue("ACLInheritedACLs", "");
                acl.SetValue("ACLGUID", Guid.NewGuid());
                acl.SetValue("ACLLastModified", DateTime.Now);
                acl.SetValue("ACLSiteID", node.NodeSiteID);
                acl.Insert();
                aclId = Convert.ToInt32(acl.GetValue("ACLID"));
                QueryDataParameters queryParameters = new QueryDataParameters();
                queryParameters.Add("@ACLID", aclId);
                queryParameters.Add("@NodeID", node.NodeID);
                ConnectionHelper.ExecuteQuery("cms.tree.updateaclid", queryParameters);
                PropagateAclId(node, 0, aclId, "");
                node.SetValue("NodeACLID", aclId);
            }
            else
            {
                int ownerNodeId = ValidationHelper.GetInteger(dr["ACLOwnerNodeID"], 0);
                int nodeId = ValidationHelper.GetInteger(dr["NodeID"], 0);
                int oldAclId = ValidationHelper.GetInteger(dr["ACLID"], 0);

                if (ownerNodeId != nodeId)
                {
                    IDataClass acl = DataClassFactory.NewDataClass("cms.acl");
                    string inheritedAcls = dr["ACLInheritedACLs"].ToString();

                    if (inheritedAcls != "")
                    {
                        inheritedAcls += ",";
                    }
                    inheritedAcls += oldAclId.ToString();
                    acl.SetValue("ACLOwnerNodeID", nodeId);
                    acl.SetValue("ACLInheritedACLs", inheritedAcls);
                    acl.SetValue("ACLGUID", Guid.NewGuid());
                    acl.SetValue("ACLLastModified", DateTime.Now);
                    acl.SetValue("ACLSiteID", node.NodeSiteID);
                    acl.Insert();
                    aclId = Convert.ToInt32(acl.GetValue("ACLID"));
                    QueryDataParameters queryParameters = new QueryDataParameters();
                    queryParameters.Add("@ACLID", aclId);
                    queryParameters.Add("@NodeID", nodeId);
                    ConnectionHelper.ExecuteQuery("cms.tree.updateaclid", queryParameters);
                    PropagateAclId(node, oldAclId, aclId, "");
                    node.SetValue("NodeACLID", aclId);
                }
                else
                {
                    aclId = oldAclId;
                }
            }
            return aclId;
        }


        /// <summary>
        /// Removes ACL IDs from optimizer settings table
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="removeIDs">Removed ACL IDs</param>
        public virtual void RemoveAclIds(TreeNode node, string removeIDs)
        {
            // Prepare query
            QueryDataParameters parameters = new QueryDataParameters();
            parameters.Add("@ACLIDs", removeIDs);
            string path = node.NodeAliasPath.TrimEnd('/') + "/%";
            parameters.Add("@SiteID", node.NodeSiteID);
            parameters.Add("@NodeAliasPath", path);
            // Execute
            ConnectionHelper.ExecuteQuery("cms.acl.removeaclid", parameters, null);
        }


        /// <summary>
        /// Updates given node from to new ACL id.
        /// </summary>
        /// <param name="siteId">Site ID</param>
        /// <param name="path">Aliaspath</param>
        /// <param name="newId">New ACL id</param>
        public virtual void ChangeACLID(int siteId, string path, int newId)
        {
            // Prepare the query
            QueryDataParameters parameters = new QueryDataParameters();
            parameters.AddId("@NewACLID", newId);
            parameters.Add("@SiteID", siteId);

            path = path.Trim();

            // Remove the descendants wildcard
            if (path.EndsWithCSafe("/%"))
            {
                path = path.Remove(path.Length - 2);
            }

            parameters.Add("@NodeAliasPath", path);

            // Execute the query
            ConnectionHelper.ExecuteQuery("cms.tree.changeaclid", parameters);
        }


        /// <summary>
        /// Removes user from the ACL.
        /// </summary>
        /// <param name="nodeId">ID of tree node</param>
        /// <param name="userInfo">User</param>
        public virtual void RemoveUser(int nodeId, UserInfo userInfo)
        {
            RemoveOperator(nodeId, userInfo, 0);
        }


        /// <summary>
        /// Removes role from the ACL.
        /// </summary>
        /// <param name="nodeId">ID of tree node</param>
        /// <param name="roleId">Role</param>
        public virtual void RemoveRole(int nodeId, int roleId)
        {
            RemoveOperator(nodeId, null, roleId);
        }


        /// <summary>
        /// Returns DataRow with node ACL and inherited ACLs
        /// </summary>
        /// <param name="nodeId">Node ID</param>
        public virtual DataRow GetNodeAndAcl(int nodeId)
        {
            return GetNodeAndAcl(nodeId, null);
        }


        /// <summary>
        /// Returns DataRow with node ACL and inherited ACLs
        /// </summary>
        /// <param name="nodeId">Node ID</param>
        /// <param name="columns">List of required columns</param>
        public virtual DataRow GetNodeAndAcl(int nodeId, string columns)
        {
            if (String.IsNullOrEmpty(columns))
            {
                columns = "CMS_Tree.*, CMS_ACL.*";
            }

            // Prepare the parameters
            QueryDataParameters parameters = new QueryDataParameters();
            parameters.Add("@NodeID", nodeId);

            // Get the table
            DataSet ds = ConnectionHelper.ExecuteQuery("cms.acl.selectnodeandacl", parameters, null, null, 0, columns);
            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                return ds.Tables[0].Rows[0];
            }

            return null;

        }


        /// <summary>
        /// Returns true if node inherits permissions from parent node
        /// </summary>
        /// <param name="nodeId">Node ID</param>
        public virtual bool DoesNodeInheritPermissions(int nodeId)
        {
            DataRow drNodeAcl = GetNodeAndAcl(nodeId, "ACLOwnerNodeID, NodeID, ACLInheritedACLs");

            return DoesNodeInheritPermissions(drNodeAcl);
        }



        /// <summary>
        /// Clears all explicitly set permissions
        /// </summary>
        /// <param name="nodeId">Node ID</param>
        /// <param name="newAclId">New ACL ID</param>
        public virtual void ClearPermissions(int nodeId, int newAclId)
        {
            // Prepare the parameters
            QueryDataParameters parameters = new QueryDataParameters();

            parameters.Add("@NodeID", nodeId);
            parameters.Add("@NewACLID", newAclId);

            ConnectionHelper.ExecuteQuery("cms.acl.clearacls", parameters);
        }


        /// <summary>
        /// Copies ACL
        /// </summary>
        /// <param name="sourceNode">Source node</param>
        /// <param name="targetNode">Target node</param>
        /// <param name="preserveAclHierarchy">If true, ACL hierarchy will be preserved, otherwise own ACL instance will be created</param>
        public virtual void CopyAcl(TreeNode sourceNode, TreeNode targetNode, bool preserveAclHierarchy)
        {
            // Get source ACL
            DataSet ds = GetACLItems(sourceNode.NodeID, null, "Operator", 0, "ACLOwnerNodeID, Allowed, Denied, Operator", true);

            DataRow[] drs = null;

            // Either use hierarchy or own ACL
            if (preserveAclHierarchy)
            {
                // Restore hierarchy
                DataRow dr = GetNodeAndAcl(sourceNode.NodeID, "ACLOwnerNodeID, NodeID, ACLInheritedACLs");

                // Ensure own ACL for source node
                if (HasOwnACL(sourceNode.NodeID, dr))
                {
                    if (DoesNodeInheritPermissions(dr))
                    {
                        // Target node explicitly defined permissions, but source node would like to preserve hierarchy -> inherit
                        EnsureOwnAcl(targetNode);
                        RestoreInheritance(targetNode);
                    }
                    else
                    {
                        // Target node inherits permissions, but source node has its own ACL -> don't inherit
                        BreakInherintance(targetNode, false);
                    }

                    // Filter out only own permissions
                    if (!DataHelper.DataSourceIsEmpty(ds))
                    {
                        drs = ds.Tables[0].Select("ACLOwnerNodeID = " + sourceNode.NodeID);
                    }
                }
                else
                {
                    // Cannot ensure own ACL for source node -> source node inherits permissions
                    return;
                }
            }
            else
            {
                // No inheritance
                BreakInherintance(targetNode, false);

                // Use all permissions
                if (!DataHelper.DataSourceIsEmpty(ds))
                {
                    drs = ds.Tables[0].Select();
                }
            }

            if (drs != null)
            {
                int i = 0;
                while (i < drs.Length)
                {
                    DataRow dr = drs[i];
                    string op = ValidationHelper.GetString(dr["Operator"], "");
                    int allowed = 0;
                    int denied = 0;

                    do
                    {
                        allowed |= ValidationHelper.GetInteger(dr["Allowed"], 0);
                        denied |= ValidationHelper.GetInteger(dr["Denied"], 0);

                        i = i + 1;
                    } while ((i < drs.Length) && (drs[i]["Operator"].ToString() == op));

                    if (op.StartsWithCSafe("U"))
                    {
                        // User
                        int userId = int.Parse(op.Substring(1));
                        UserInfo ui = UserInfoProvider.GetUserInfo(userId);
                        SetUserPermissions(targetNode, allowed, denied, ui);
                    }
                    else
                    {
                        // Role
                        SetRolePermissions(targetNode, allowed, denied, int.Parse(op.Substring(1)));
                    }
                }
            }
        }


        /// <summary>
        /// Gets DataSet of roles which are allowed for given user with given permission specified
        /// </summary>
        /// <param name="aclId">ACL id</param>
        /// <param name="permission">Permission</param>
        /// <param name="columns">Selected columns</param>
        /// <returns>DataSet of Role objects</returns>
        public virtual DataSet GetAllowedRoles(int aclId, NodePermissionsEnum permission, string columns)
        {
            return GetAllowedItems("cms.role", aclId, permission, columns);
        }


        /// <summary>
        /// Gets DataSet of users which are allowed for given user with given permission specified
        /// </summary>
        /// <param name="aclId">ACL id</param>
        /// <param name="permission">Permission</param>
        /// <param name="columns">Selected columns</param>
        /// <returns>DataSet of User objects</returns>
        public virtual DataSet GetAllowedUsers(int aclId, NodePermissionsEnum permission, string columns)
        {
            return GetAllowedItems("cms.user", aclId, permission, columns);
        }


        /// <summary>
        /// Gets DataSet of Items which are allowed for given permission specified
        /// </summary>
        /// <param name="objectType">Object type</param>
        /// <param name="aclId">ACL id</param>
        /// <param name="permission">Permission</param>
        /// <param name="columns">Selected columns</param>
        /// <returns>DataSet of Role objects</returns>
        public virtual DataSet GetAllowedItems(string objectType, int aclId, NodePermissionsEnum permission, string columns)
        {
            int permissionValue = 1 << Convert.ToInt32(permission);
            string where = null;

            if (objectType != null)
            {
                switch (objectType)
                {
                    case "cms.user":
                        where = "UserID IS NOT NULL";
                        break;

                    case "cms.role":
                        where = "RoleID IS NOT NULL";
                        break;

                    default:
                        {
                            throw new Exception("[AclProvider.GetAllowedItems]: " + String.Format(ResHelper.GetAPIString("aclprovider.getalloweditems.objecttypenotsupported", "Object type '{0}' is not supported"), objectType));
                        }
                }
            }

            where = SqlHelperClass.AddWhereCondition(where, "((Allowed & " + permissionValue + ") >= " + permissionValue + ") AND (ACLID = " + aclId + ")");

            return ConnectionHelper.ExecuteQuery("cms.aclitem.getalloweditems", null, where, null, 0, columns);
        }


        /// <summary>
        /// Returns true if specified node has its own ACL instance
        /// </summary>
        /// <param name="node">Node</param>
        public virtual bool HasOwnACL(TreeNode node)
        {
            DataRow dr = GetNodeAndAcl(node.NodeID, "ACLOwnerNodeID");

            return HasOwnACL(node.NodeID, dr);
        }


        #region "Protected & private methods"


        /// <summary>
        /// Merges ACLs
        /// </summary>
        /// <param name="inheritedACLs">Inherited ACLs</param>
        /// <param name="aclId">ACL ID</param>
        protected virtual string MergeACLs(string inheritedACLs, int aclId)
        {
            string aclIDs = inheritedACLs;
            if (string.IsNullOrEmpty(aclIDs.Trim()))
            {
                aclIDs += aclId;
            }
            else
            {
                aclIDs += "," + aclId;
            }

            return aclIDs;
        }


        /// <summary>
        /// Sets the permissions to the ACL
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="allowed">Allowed value</param>
        /// <param name="denied">Denied value</param>
        /// <param name="userInfo">User info</param>
        /// <param name="roleId">Role Id</param>
        protected virtual void SetOperatorPermissions(TreeNode node, int allowed, int denied, UserInfo userInfo, int roleId)
        {
            // Ensure transaction
            using (CMSTransactionScope tr = new CMSTransactionScope())
            {

                // Ensure node has own ACL
                int aclId = EnsureOwnAcl(node);
                int allowedValue = allowed == PERMISSIONS_UNDEFINED ? 0 : allowed;
                int deniedValue = denied == PERMISSIONS_UNDEFINED ? 0 : denied;

                // Get current operator permissions and delete them
                DataSet dsOperatorAcl = null;

                // Prepare the parameters
                QueryDataParameters parameters = new QueryDataParameters();
                parameters.Add("@ACLID", aclId);

                if (userInfo != null)
                {
                    parameters.Add("@UserID", userInfo.UserID);
                    dsOperatorAcl = ConnectionHelper.ExecuteQuery("cms.aclitem.selectbyaclidanduserid", parameters);
                }
                else
                {
                    parameters.Add("@RoleID", roleId);
                    dsOperatorAcl = ConnectionHelper.ExecuteQuery("cms.aclitem.selectbyaclidandroleid", parameters);
                }

                // Prepare params for deleting old ItemID
                parameters = new QueryDataParameters();
                parameters.Add("@ID", null);

                foreach (DataRow dr in dsOperatorAcl.Tables[0].Rows)
                {
                    if (allowed == PERMISSIONS_UNDEFINED)
                    {
                        allowedValue |= ValidationHelper.GetInteger(dr["Allowed"], 0);
                    }
                    if (denied == PERMISSIONS_UNDEFINED)
                    {
                        deniedValue |= ValidationHelper.GetInteger(dr["Denied"], 0);
                    }

                    parameters[0].Value = dr["ACLItemID"];

                    ConnectionHelper.ExecuteQuery("cms.aclitem.delete", parameters);
                }


                // Add ACL Item
                IDataClass aclItem = DataClassFactory.NewDataClass("cms.aclitem");
                aclItem.SetValue("ACLID", aclId);

                if (userInfo != null)
                {
                    aclItem.SetValue("UserID", userInfo.UserID);
                }
                else
                {
                    aclItem.SetValue("RoleID", roleId);
                }

                // Set aclitem properties
                aclItem.SetValue("Allowed", allowedValue);
                aclItem.SetValue("Denied", deniedValue);
                aclItem.SetValue("LastModified", DateTime.Now);
                aclItem.SetValue("LastModifiedByUserID", TreeProvider.UserInfo.UserID);
                aclItem.Insert();

                // Commit
                tr.Commit();
            }
        }


        /// <summary>
        /// Propagate changed ACL ID to all descendant nodes which explicitly specify ACL ID
        /// </summary>
        /// <param name="node">Node</param>
		/// <param name="oldAclId">Old ACL ID (0 means not specified</param>
        /// <param name="aclId">New ACL ID</param>
        /// <param name="extraAclIds">Additional ACL IDs to assign</param>
        protected virtual void PropagateAclId(TreeNode node, int oldAclId, int aclId, string extraAclIds)
        {
            // Get children
            DataSet ds = null;
            int i = 0;
            IDataClass acl = null;

            string path = node.NodeAliasPath.TrimEnd('/').Replace("'", "''") + "/%";

            // Create search task if the node is published
            if (node.PublishedVersionExists && SearchIndexInfoProvider.SearchEnabled)
            {
                SearchTaskInfoProvider.CreateTask(SearchTaskTypeEnum.Update, "cms.document", "_id", node.GetSearchID());
            }

            ds = ConnectionHelper.ExecuteQuery("cms.acl.selectnodesandacls", null, "NodeSiteID = " + node.NodeSiteID + " AND NodeAliasPath LIKE N'" + path + "'", "NodeAliasPath", 0, "NodeID, ACLInheritedACLs, ACLOwnerNodeID, NodeAliasPath, ACLID");

            bool move = false;
            for (; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];
                int itemNodeId = ValidationHelper.GetInteger(dr["NodeID"], 0);
                int aclOwnerNodeId = ValidationHelper.GetInteger(dr["ACLOwnerNodeID"], 0);
                int itemAclId = ValidationHelper.GetInteger(dr["ACLID"], 0);
                string aliasPath = ValidationHelper.GetString(dr["NodeAliasPath"], null);
                string inheritedACLs = ValidationHelper.GetString(dr["ACLInheritedACLs"], "").Trim();

                if (string.IsNullOrEmpty(inheritedACLs) && (itemNodeId == aclOwnerNodeId))
                {
                    // Skip explicit ACLs which are not inherited and inherited ACLs which already possess own ACL
                    string itemPath = aliasPath;
                    while ((i + 1 < ds.Tables[0].Rows.Count) && (ds.Tables[0].Rows[i + 1]["NodeAliasPath"].ToString().StartsWithCSafe(itemPath.TrimEnd('/') + "/")))
                    {
                        i++;
                    }
                }
                else
                {
                    if (itemAclId != aclId)
                    {
                        if (itemNodeId == aclOwnerNodeId)
                        {
                            // Get parent ACL
                            acl = DataClassFactory.NewDataClass("cms.acl", itemAclId);
                            inheritedACLs = ValidationHelper.GetString(acl.GetValue("ACLInheritedACLs"), "").Trim();

                            if (!("," + inheritedACLs + ",").Contains("," + aclId + ","))
                            {
                                if (inheritedACLs != "")
                                {
                                    inheritedACLs += ",";
                                }
                                inheritedACLs += aclId.ToString();
                            }

                            // Extend inherited acl ids when break inheritance
                            if (!string.IsNullOrEmpty(extraAclIds))
                            {
                                if (inheritedACLs != "")
                                {
                                    inheritedACLs += ",";
                                }

                                inheritedACLs += extraAclIds;
                            }

                            // Set inherited ACLs
                            acl.SetValue("ACLInheritedACLs", inheritedACLs);
                            acl.Update();
                        }
                        else if (itemAclId == oldAclId)
                        {
                            // Move node ACLID if the node rebuilt ACL and does not specify its own one
                            move = true;

                            // Set parent ACL
                            QueryDataParameters parameters = new QueryDataParameters();
                            parameters.Add("@ACLID", aclId);
                            parameters.Add("@NodeID", itemNodeId);
                            ConnectionHelper.ExecuteQuery("cms.tree.updateaclid", parameters);
                        }
                    }
                }
            }

            if (move && SearchIndexInfoProvider.SearchEnabled)
            {
                // Create search task for all moved nodes
                SiteInfo si = SiteInfoProvider.GetSiteInfo(node.NodeSiteID);
                if (si != null)
                {
                    SearchTaskInfoProvider.CreateTask(SearchTaskTypeEnum.Update, "cms.document", "_movedfield", si.SiteName + ";" + node.NodeAliasPath);
                }
            }
        }


        /// <summary>
        /// Gets ACLITems 
        /// </summary>
        /// <param name="nodeId">Tree node identificator</param>
        /// <param name="userInfo">User information</param>
        /// <param name="roleId">Role ID</param>
        protected virtual DataSet GetOperatorNativeAclItems(int nodeId, UserInfo userInfo, int roleId)
        {
            return GetOperatorNativeAclItems(nodeId, userInfo, roleId, null);
        }


        /// <summary>
        /// Gets ACLITems 
        /// </summary>
        /// <param name="nodeId">Tree node identificator</param>
        /// <param name="userInfo">User information</param>
        /// <param name="roleId">Role ID</param>
        /// <param name="columns">Columns to select</param>
        protected virtual DataSet GetOperatorNativeAclItems(int nodeId, UserInfo userInfo, int roleId, string columns)
        {
            DataRow drAcl = GetNodeAndAcl(nodeId, "ACLOwnerNodeID, NodeID, ACLID");
            if (Convert.ToInt32(drAcl["ACLOwnerNodeID"]) == Convert.ToInt32(drAcl["NodeID"]))
            {
                // Prepare the parameters
                QueryDataParameters parameters = new QueryDataParameters();
                DataSet ds = null;

                parameters.Add("@ACLID", drAcl["ACLID"]);

                if (userInfo != null)
                {
                    parameters.Add("@UserID", userInfo.UserID);
                    ds = ConnectionHelper.ExecuteQuery("cms.aclitem.selectbyaclidanduserid", parameters, null, null, 0, columns);
                }
                else
                {
                    parameters.Add("@RoleID", roleId);
                    ds = ConnectionHelper.ExecuteQuery("cms.aclitem.selectbyaclidandroleid", parameters, null, null, 0, columns);
                }
                return ds;
            }

            return null;
        }


        /// <summary>
        /// Removes operator from the ACL.
        /// </summary>
        /// <param name="nodeId">ID of tree node</param>
        /// <param name="userInfo">User</param>
        /// <param name="roleId">Role ID</param>
        protected virtual void RemoveOperator(int nodeId, UserInfo userInfo, int roleId)
        {
            // Get only own ACLItems
            DataSet ds = null;

            if (userInfo != null)
            {
                ds = GetOperatorNativeAclItems(nodeId, userInfo, 0, "ACLItemID");
            }
            else
            {
                ds = GetOperatorNativeAclItems(nodeId, null, roleId, "ACLItemID");
            }

            if (ds == null)
            {
                if (userInfo != null)
                {
                    throw new Exception("TreeEngine.AclProvider.RemoveUser: The user account no. " + userInfo.UserID + " cannot be removed from the ACL since it's inherited from the parent node.");
                }
                throw new Exception("TreeEngine.AclProvider.RemoveRole: The role no. " + roleId + " cannot be removed from the ACL since it's inherited from the parent node.");
            }

            // Prepare parameters
            QueryDataParameters parameters = new QueryDataParameters();
            parameters.Add("@ID", null);

            // Delete ACL item
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                parameters[0].Value = dr["ACLItemID"];
                ConnectionHelper.ExecuteQuery("cms.aclitem.delete", parameters);
            }
        }


        /// <summary>
        /// Get Acl items
        /// </summary>
        /// <param name="aclIDs">ACL Ids</param>
        /// <param name="userInfo">User info object</param>
        /// <param name="siteId">SiteID</param>
        private DataSet GetACLItemsInternal(string aclIDs, UserInfo userInfo, int siteId)
        {
            // Prepare the parameters
            QueryDataParameters parameters = new QueryDataParameters();

            parameters.Add("@UserID", userInfo.UserID);
            parameters.Add("@SiteID", siteId);

            // Select generic roles
            ArrayList genericRoles = userInfo.GetGenericRoles();
            string whereGeneric = null;
            if (genericRoles.Count > 0)
            {
                foreach (string roleName in genericRoles)
                {
                    whereGeneric = whereGeneric + "'" + roleName.Replace("'", "''") + "',";
                }
                whereGeneric = whereGeneric.TrimEnd(',');
            }

            if (whereGeneric == null)
            {
                whereGeneric = "''";
            }

            parameters.Add("##GENERICROLES##", whereGeneric);
            parameters.Add("@Date", DateTime.Now);

            return ConnectionHelper.ExecuteQuery("cms.aclitem.selectaclitemsbyaclidanduserid", parameters, " ACLID IN (" + aclIDs + ") ");
        }


        /// <summary>
        /// Returns key to Stock for provided values
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="aclId">ACL ID</param>
        /// <param name="siteId">Site ID</param>
        private static string GetACLItemsKey(int userId, int aclId, int siteId)
        {
            return "ACLItems_" + userId + "_" + aclId + "_" + siteId;
        }


        /// <summary>
        /// Returns true if the given node is the owner of the ACL
        /// </summary>
        /// <param name="nodeId">Node ID</param>
        /// <param name="dr">Node and ACL data row</param>
        private bool HasOwnACL(int nodeId, DataRow dr)
        {
            int owner = ValidationHelper.GetInteger(dr["ACLOwnerNodeID"], 0);

            // HasOwnAcl = owner exists and equals to current node
            if (nodeId != owner)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns true if node inherits permissions from parent node
        /// </summary>
        private bool DoesNodeInheritPermissions(DataRow drNodeAcl)
        {
            // It's inherited if the ACL doesn't exist, or if the node is not the owner, or if the node is an owner with relationship to the parent node (inherited ACL ID <> 0)
            return ((drNodeAcl == null) || (Convert.ToInt32(drNodeAcl["ACLOwnerNodeID"]) != Convert.ToInt32(drNodeAcl["NodeID"])) || ((Convert.ToInt32(drNodeAcl["ACLOwnerNodeID"]) == Convert.ToInt32(drNodeAcl["NodeID"])) && (Convert.ToString(drNodeAcl["ACLInheritedACLs"]).Trim() != "")));
        }


        #endregion
    }
}
