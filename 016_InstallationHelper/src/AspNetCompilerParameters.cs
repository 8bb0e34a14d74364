using System.Web.Compilation;

namespace InstallationHelper
{
    /// <summary>
    /// ASP.NET compiler parameters.
    /// </summary>
    public class AspNetCompilerParameters
    {
        /// <summary>
        /// The target virtual path to create.
        /// </summary>
        public string aspNetVirtualPath { get; set; }

        /// <summary>
        /// The physical path of the source Web site to build.
        /// </summary>
        public string aspNetPhysicalPath { get; set; }

        /// <summary>
        /// The location to store the compiled output and target assemblies. Optional.
        /// </summary>        
        public string aspNetTargetPath { get; set; }

        /// <summary>
        /// Specifies whether any existing files in the output can be overwritten. Optional.
        /// </summary>
        public string aspNetForce { get; set; }

        /// <summary>
        /// Specifies whether or not the generated output for a component of your ASP.NET Web site can be updated when you update the source files in the Web site project. Optional.
        /// </summary>
        public string aspNetUpdateable { get; set; }

        /// <summary>
        /// Specifies whether the debug information is emitted in compilation of the Web site.
        /// </summary>
        public string aspNetDebug { get; set; }

        /// <summary>
        /// The file name of the key to use to give the generated assembly a strong name. Optional.
        /// </summary>
        public string aspNetKeyFile { get; set; }

        /// <summary>
        /// The name of the key container to use to give the generated assembly a strong name. Optional.
        /// </summary>
        public string aspNetKeyContainer { get; set; }

        /// <summary>
        /// Specifies whether the assembly is fully signed when completed: True if the assembly is not completely signed, and false if the assembly is fully signed. Optional.
        /// If not specified or not false, the value is considered to be true.
        /// </summary>
        public string aspNetDelaySign { get; set; }

        /// <summary>
        /// Specifies whether the component can be used by other partially trusted code.
        /// </summary>
        public string aspNetAPTCA { get; set; }

        /// <summary>
        /// Specifies whether fixed names are used for the generated assemblies. Optional.
        /// </summary>
        public string aspNetFixedNames { get; set; }
    }
}
