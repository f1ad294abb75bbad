using System.Collections.Generic;

namespace Hyperverge_Upload
{
    /// <summary>
    /// Every property is a string or a nested object with no default, so any field not set stays
    /// null. Dates such as dob and dateOfDeclaration are kept as text, so no date format is checked
    /// or converted here.
    /// </summary>
    public class ApplicantDetails
    {
        public string constitutionType { get; set; }
        public string branchCode { get; set; }
        public string accountType { get; set; }

        public string applicantNamePrefix { get; set; }
        public string applicantFirstName { get; set; }
        public string applicantMiddleName { get; set; }
        public string applicantLastName { get; set; }

        public string applicantMaidenNamePrefix { get; set; }
        public string applicantMaidenFirstName { get; set; }
        public string applicantMaidenMiddleName { get; set; }
        public string applicantMaidenLastName { get; set; }

        public string fatherNamePrefix { get; set; }
        public string fatherFirstName { get; set; }
        public string fatherMiddleName { get; set; }
        public string fatherLastName { get; set; }

        public string spouseNamePrefix { get; set; }
        public string spouseFirstName { get; set; }
        public string spouseMiddleName { get; set; }
        public string spouseLastName { get; set; }

        public string motherNamePrefix { get; set; }
        public string motherFirstName { get; set; }
        public string motherMiddleName { get; set; }
        public string motherLastName { get; set; }

        public string gender { get; set; }
        public string dob { get; set; }
        public string pan { get; set; }

        /// <summary>
        /// This is a string rather than a bool, so whatever value the caller gives passes through
        /// unchanged.
        /// </summary>
        public string permanentCurrentAddressMatch { get; set; }

        public Address address { get; set; }
        public CurrentAddress currentAddress { get; set; }

        public Contact contact { get; set; }

        public List<IdDetail> idDetails { get; set; }

        public string dateOfDeclaration { get; set; }
        public string placeOfDeclaration { get; set; }
        public string dateOfKYCVerification { get; set; }

        public string typeOfDocumentSubmitted { get; set; }
        public string kycVerificationName { get; set; }
        public string kycVerificationDesignation { get; set; }
        public string kycVerificationBranch { get; set; }
        public string kycVerificationEmpCode { get; set; }
    }

    public class Address
    {
        public string line1 { get; set; }
        public string line2 { get; set; }
        public string line3 { get; set; }
        public string city { get; set; }
        public string district { get; set; }
        public string state { get; set; }
        public string country { get; set; }
        /// <summary>
        /// As a string, a pincode keeps leading zeros that a number type would drop.
        /// </summary>
        public string pincode { get; set; }
    }

    /// <summary>
    /// CurrentAddress declares nothing of its own, so it carries exactly the fields of Address.
    /// </summary>
    public class CurrentAddress : Address
    {
    }

    public class Sender
    {
    }
}
