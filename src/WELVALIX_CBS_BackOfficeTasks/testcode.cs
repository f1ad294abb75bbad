/*
 * Defines plain data classes for an account-opening KYC request. ReqStruct_old gathers applicant,
 * family-name, address, contact, identity and verification fields, and nests Contact, IdDetail and
 * IdProof as parts. Values are strings throughout, including dates, gender and flags, so whoever
 * fills or reads them handles formatting and parsing. Both lists start as null rather than empty.
 */
using System.Collections.Generic;
using Hyperverge_Upload;

namespace Hyperverge_Upload_1
{
    /// <summary>
    /// Each phone number is split into a code field and a number field, for both landlines and
    /// mobile.
    /// </summary>
    public class Contact
    {
        public string residenceTelephoneStdCode { get; set; }
        public string residenceTelephone { get; set; }
        public string officeTelephoneStdCode { get; set; }
        public string officeTelephone { get; set; }
        public string mobileIsdCode { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
    }

    /// <summary>
    /// Pairs an identity type with its number. idDetails can hold any count of these, and nothing
    /// here stops two entries from sharing a type.
    /// </summary>
    public class IdDetail
    {
        public string type { get; set; }
        public string number { get; set; }
    }

    /// <summary>
    /// byteArray is typed as string, so the proof content travels as text rather than as a byte
    /// array.
    /// </summary>
    public class IdProof
    {
        public string type { get; set; }
        public string byteArray { get; set; }
    }

    public class ReqStruct_old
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
        /// permanentCurrentAddressMatch is a string flag, and nothing here ties it to address or
        /// currentAddress. Whoever fills the request must keep the flag and both addresses
        /// consistent.
        /// </summary>
        public string permanentCurrentAddressMatch { get; set; }

        public Address address { get; set; }
        public CurrentAddress currentAddress { get; set; }

        public Contact contact { get; set; }

        public List<IdDetail> idDetails { get; set; }
        public List<IdProof> idProofs { get; set; }

        public string dateOfDeclaration { get; set; }
        public string placeOfDeclaration { get; set; }
        /// <summary>
        /// Declaration and verification dates are plain strings with no enforced format or ordering
        /// between them.
        /// </summary>
        public string dateOfKYCVerification { get; set; }

        public string typeOfDocumentSubmitted { get; set; }
        public string kycVerificationName { get; set; }
        public string kycVerificationDesignation { get; set; }
        public string kycVerificationBranch { get; set; }
        public string kycVerificationEmpCode { get; set; }
    }
}
