/*
 * Holds one person's name, email, SIP address and the IDs and flags that record whether they were
 * found as a Chime user, a seeker, or both. The constructors seed only the search fields, a name
 * pair or an email, and leave the rest blank, zero or false. The set methods later overwrite the
 * fields with the found record. The properties can change only through these members.
 */
namespace GDPR_Tool
{
    public class UserData
    {
        public string firstName { get; private set; }
        public string lastName { get; private set; }
        public string emailAdress { get; private set; }
        public string sipURI { get; private set; }
        /// <summary>
        /// No member here sets both isSeeker and isChimeUser to true.
        /// </summary>
        public bool isSeeker { get; private set; }
        public bool isChimeUser { get; private set; }
        public int expertID { get; private set; }
        public int seekerID { get; private set; }

        public UserData()
        {
            firstName = "";
            lastName = "";
            emailAdress = "";
            sipURI = "";
            expertID = 0;
            seekerID = 0;
            isSeeker = false;
            isChimeUser = false;
        }

        public UserData(string FirstName, string LastName)
        {
            firstName = FirstName;
            lastName = LastName;
            emailAdress = "";
            sipURI = "";
            expertID = 0;
            seekerID = 0;
            isSeeker = false;
            isChimeUser = false;
        }

        public UserData(string EmailAdress)
        {
            firstName = "";
            lastName = "";
            emailAdress = EmailAdress;
            sipURI = "";
            expertID = 0;
            seekerID = 0;
            isSeeker = false;
            isChimeUser = false;
        }

        /// <summary>
        /// Marks the person as a Chime user with the given expert ID; seekerID keeps whatever value
        /// it had.
        /// </summary>
        public void setChimeUser(string FirstName, string LastName, string EmailAdress, string SipURI, int ExpertID)
        {
            firstName = FirstName;
            lastName = LastName;
            emailAdress = EmailAdress;
            sipURI = SipURI;
            isSeeker = false;
            isChimeUser = true;
            expertID = ExpertID;
        }

        /// <summary>
        /// Marks the person as a seeker with the given seeker ID; expertID keeps whatever value it
        /// had.
        /// </summary>
        public void setSeeker(string FirstName, string LastName, string EmailAdress, string SipURI, int SeekerID)
        {
            firstName = FirstName;
            lastName = LastName;
            emailAdress = EmailAdress;
            sipURI = SipURI;
            isSeeker = true;
            isChimeUser = false;
            seekerID = SeekerID;
        }

        /// <summary>
        /// Stores both IDs but sets the same flags as setChimeUser, so isSeeker stays false and the
        /// flags alone cannot tell this case apart.
        /// </summary>
        public void setUserWithBoth(string FirstName, string LastName, string EmailAdress, string SipURI, int ExpertID, int SeekerID)
        {
            firstName = FirstName;
            lastName = LastName;
            emailAdress = EmailAdress;
            sipURI = SipURI;
            isSeeker = false;
            isChimeUser = true;
            expertID = ExpertID;
            seekerID = SeekerID;
        }
    }
}
