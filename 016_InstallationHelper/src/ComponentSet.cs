using System;
using System.Collections.Generic;

namespace InstallationHelper
{
    /// <summary>
    /// Set of components, each code name once (case-insensitive).
    /// </summary>
    public class ComponentSet : HashSet<AbstractComponent>
    {
        /// <summary>
        /// Compares components by their code names.
        /// </summary>
        private class CodeNameComparer : IEqualityComparer<AbstractComponent>
        {
            public bool Equals(AbstractComponent x, AbstractComponent y)
            {
                return String.Equals(x?.CodeName, y?.CodeName, StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(AbstractComponent obj)
            {
                return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.CodeName ?? String.Empty);
            }
        }


        /// <summary>
        /// Creates an empty set.
        /// </summary>
        public ComponentSet()
            : base(new CodeNameComparer())
        {
        }


        /// <summary>
        /// Creates the set of the components.
        /// </summary>
        public ComponentSet(IEnumerable<AbstractComponent> components)
            : base(components, new CodeNameComparer())
        {
        }
    }
}
