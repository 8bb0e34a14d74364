using CMS;
using CMS.Core;
using CMS.Relationships;

[assembly: RegisterModule(typeof(RelationshipsModule))]

namespace CMS.Relationships
{
    /// <summary>
    /// Relationships module. Imports the object relationships with the imported objects.
    /// </summary>
    internal class RelationshipsModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RelationshipsModule()
            : base("CMS.Relationships")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            RelationshipImport.Init();
        }
    }
}
