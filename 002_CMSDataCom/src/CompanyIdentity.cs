namespace CMS.DataCom
{
    public sealed class CompanyIdentity
    {
        public string Name
        {
            get;
            set;
        }


        public CompanyFilter CreateFilter()
        {
            var filter = new CompanyFilter();

            if (!string.IsNullOrEmpty(Name))
            {
                filter.Name.Add(Name);
            }

            return filter;
        }
    }
}
