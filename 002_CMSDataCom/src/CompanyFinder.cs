using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace CMS.DataCom
{
    /// <summary>
    /// Finds a company matching the specified identity.
    /// </summary>
    public sealed class CompanyFinder
    {
        #region "Properties"

        private ICompanyProvider mProvider;
        private List<string[]> mPatterns = new List<string[]>();

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyFinder"/> class.
        /// </summary>
        /// <param name="provider">Company provider</param>
        public CompanyFinder(ICompanyProvider provider)
        {
            mProvider = provider;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Adds company search pattern. "Name" is the only supported pattern.
        /// </summary>
        /// <param name="pattern">Search pattern</param>
        public void AddPattern(params string[] pattern)
        {
            mPatterns.Add(pattern);
        }


        /// <summary>
        /// Finds company matching the specified criteria.
        /// </summary>
        /// <param name="identity">Company identity</param>
        /// <param name="filter">Returns the filter that was used to obtain the result</param>
        /// <returns>Company</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Checking for null values.")]
        public Company Find(CompanyIdentity identity, out CompanyFilter filter)
        {
            filter = null;
            foreach (var pattern in mPatterns)
            {
                if (!Matches(pattern, identity))
                {
                    continue;
                }

                var patternFilter = CreateFilter(pattern, identity);

                var results = mProvider.SearchCompanies(patternFilter, 0, 1);
                if (results.TotalHits == 0)
                {
                    continue;
                }

                filter = patternFilter;
                if (results.TotalHits == 1)
                {
                    return mProvider.GetCompany(results.Results[0].CompanyId);
                }
                break;
            }
            return null;
        }


        /// <summary>
        /// Creates a company filter.
        /// </summary>
        /// <param name="pattern">Pattern</param>
        /// <param name="identity">Company identity</param>
        /// <returns>Company filter</returns>
        private CompanyFilter CreateFilter(string[] pattern, CompanyIdentity identity)
        {
            var filter = new CompanyFilter();
            foreach (var patternPart in pattern)
            {
                switch (patternPart)
                {
                    case "Name":
                        filter.Name.Add(identity.Name);
                        break;

                    default:
                        throw new Exception("[CompanyFinder.CreateFilter]: Invalid pattern.");
                }
            }
            return filter;
        }


        /// <summary>
        /// Determines whether pattern matches the company identity.
        /// </summary>
        /// <param name="pattern">Pattern</param>
        /// <param name="identity">Company identity</param>
        /// <returns>Boolean indicating whether pattern matches</returns>
        private bool Matches(string[] pattern, CompanyIdentity identity)
        {
            foreach (var patternPart in pattern)
            {
                switch (patternPart)
                {
                    case "Name":
                        if (string.IsNullOrEmpty(identity.Name))
                        {
                            return false;
                        }
                        break;

                    default:
                        throw new Exception("[CompanyFinder.CreateFilter]: Invalid pattern.");
                }
            }
            return true;
        }

        #endregion
    }
}
