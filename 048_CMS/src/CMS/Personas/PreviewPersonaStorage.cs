using System.Collections.Concurrent;

using CMS.Membership;

namespace CMS.Personas
{
    /// <summary>
    /// Keeps the preview persona of each authenticated user in memory, by user ID.
    /// </summary>
    internal class PreviewPersonaStorage : IPreviewPersonaStorage
    {
        private static readonly ConcurrentDictionary<int, int> mPersonaIDs = new ConcurrentDictionary<int, int>();


        /// <summary>
        /// Returns the stored persona, null if there is none.
        /// </summary>
        public PersonaInfo GetPreviewPersona()
        {
            int personaId;
            return mPersonaIDs.TryGetValue(CurrentUserID, out personaId) ? PersonaInfoProvider.GetPersonaInfoById(personaId) : null;
        }


        /// <summary>
        /// Stores the persona; null removes the stored one.
        /// </summary>
        /// <param name="persona">Persona</param>
        public void StorePreviewPersona(PersonaInfo persona)
        {
            int removed;
            if (persona == null)
            {
                mPersonaIDs.TryRemove(CurrentUserID, out removed);
            }
            else
            {
                mPersonaIDs[CurrentUserID] = persona.PersonaID;
            }
        }


        private static int CurrentUserID
        {
            get
            {
                return MembershipContext.AuthenticatedUser?.UserID ?? 0;
            }
        }
    }
}
