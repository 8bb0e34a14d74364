namespace CMS.DataCom
{
    public sealed class ContactIdentity
    {
        public string FirstName
        {
            get;
            set;
        }


        public string LastName
        {
            get;
            set;
        }


        public string Email
        {
            get;
            set;
        }


        public string CompanyName
        {
            get;
            set;
        }


        public ContactFilter CreateFilter()
        {
            var filter = new ContactFilter();

            if (!string.IsNullOrEmpty(FirstName))
            {
                filter.FirstName = FirstName;
            }
            if (!string.IsNullOrEmpty(LastName))
            {
                filter.LastName = LastName;
            }
            if (!string.IsNullOrEmpty(Email))
            {
                filter.Email = Email;
            }
            if (!string.IsNullOrEmpty(CompanyName))
            {
                filter.CompanyName = CompanyName;
            }

            return filter;
        }


        public bool EqualsInExistingProperties(ContactIdentity other)
        {
            bool equals = true;

            if (CompanyName != null)
            {
                equals &= CompanyName == other.CompanyName;
            }
            if (LastName != null)
            {
                equals &= LastName == other.LastName;
            }
            if (FirstName != null)
            {
                equals &= FirstName == other.FirstName;
            }
            if (Email != null)
            {
                equals &= Email == other.Email;
            }

            return equals;
        }


        public static implicit operator ContactIdentity(Contact contact)
        {
            var contactIdentity = new ContactIdentity();

            if (!string.IsNullOrEmpty(contact.Email))
            {
                contactIdentity.Email = contact.Email;
            }
            if (!string.IsNullOrEmpty(contact.FirstName))
            {
                contactIdentity.FirstName = contact.FirstName;
            }
            if (!string.IsNullOrEmpty(contact.LastName))
            {
                contactIdentity.LastName = contact.LastName;
            }
            if (!string.IsNullOrEmpty(contact.CompanyName))
            {
                contactIdentity.CompanyName = contact.CompanyName;
            }

            return contactIdentity;
        }
    }
}
