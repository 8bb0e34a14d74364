/*
 * Orders module entries so that a module sorts after any module it extends or whose assembly it
 * references, and falls back to case-insensitive name order when neither depends on the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CMS.Core
{
    public sealed class ModuleEntryComparer : IComparer<ModuleEntry>
    {
        public int Compare(ModuleEntry first, ModuleEntry second)
        {
            ModuleMetadata firstMetadata = first.ModuleMetadata;
            ModuleMetadata secondMetadata = second.ModuleMetadata;

            // Names that match ignoring case compare as equal, before any dependency check runs.
            if (StringComparer.InvariantCultureIgnoreCase.Equals(firstMetadata.Name, secondMetadata.Name))
            {
                return 0;
            }

            // For example, if first extends "Core" and second is named "Core", returning 1 places
            // first after second.
            if (firstMetadata.Extends.Contains(secondMetadata.Name))
            {
                return 1;
            }

            if (secondMetadata.Extends.Contains(firstMetadata.Name))
            {
                return -1;
            }

            Assembly secondAssembly = second.GetType().Assembly;

            if (first.ReferencedAssembliesNames.Contains(secondAssembly.FullName))
            {
                return 1;
            }

            Assembly firstAssembly = first.GetType().Assembly;

            if (second.ReferencedAssembliesNames.Contains(firstAssembly.FullName))
            {
                return -1;
            }

            // Unrelated modules are ordered by name, using the invariant culture and ignoring
            // case.
            return StringComparer.InvariantCultureIgnoreCase.Compare(firstMetadata.Name, secondMetadata.Name);
        }
    }
}
