/*
 * Exercises the Service1 operations end to end over HTTP against the host HostedService starts:
 * each test posts a JSON body, decodes the reply into a string, and parses that as JSON unless the
 * reply is plain text. Post never checks the HTTP status, so refusals are asserted through the
 * fields or text of the reply itself.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

namespace HyperV_Upload.Tests
{
    public class Service1Tests : IClassFixture<HostedService>
    {
        private static readonly HttpClient Client = new HttpClient();

        // Each operation answers with the outside service's reply as a JSON string.
        private static async Task<string> Post(string operation, object request)
        {
            var response = await Client.PostAsJsonAsync($"{HostedService.BaseAddress}/{operation}", request, JsonSerializerOptions.Default);
            return await response.Content.ReadFromJsonAsync<string>();
        }

        private static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        /// <summary>
        /// Every other flag is fixed to yes or no, so a bad value passed here is the only one the
        /// masking endpoint can name.
        /// </summary>
        private static object MaskRequest(string file, string maskStandardAadhaarOnly) => new
        {
            file = Base64(file),
            maskStandardAadhaarOnly,
            maskFullAadhaar = "no",
            maskQR = "no",
            returnMaskingInfo = "yes",
            returnInputImage = "no",
            maskAllAadhaarNumbers = "yes",
            checkPreMasked = "no"
        };

        /// <summary>
        /// DocSearchParamId 2 carries the policy number, which the assertions expect back as the
        /// folder name.
        /// </summary>
        private static object OmniRequest(string fileName, string byteArray, string policyNumber) => new
        {
            UploadRequest = new[]
            {
                new
                {
                    FileName = fileName,
                    ByteArray = byteArray,
                    DataClassParam = new[]
                    {
                        new { DocSearchParamId = "1", Value = "BRITEVAN" },
                        new { DocSearchParamId = "2", Value = policyNumber }
                    }
                }
            }
        };

        [Fact]
        public async Task UploadBulk_SendsApplicantAsMetadataAndEachProofAsAPart()
        {
            var answer = JsonNode.Parse(await Post("UploadBulk", new
            {
                applicantDetails = new
                {
                    applicantFirstName = "Asha",
                    applicantLastName = "Rao",
                    address = new { line1 = "12 MG Road", city = "Pune", pincode = "411001" },
                    contact = new { mobile = "9800000000" },
                    idDetails = new[] { new { type = "PAN", number = "ABCDE1234F" } }
                },
                idProofs = new[]
                {
                    new { type = "pan", byteArray = Base64("pan card") },
                    new { type = "aadhaar", byteArray = Base64("aadhaar card scan") }
                }
            }));

            Assert.Equal("BO-TXN-0001", (string)answer["transactionId"]);
            // No middle name is sent, so only the first and last names are joined, with one space.
            Assert.Equal("Asha Rao", (string)answer["applicantName"]);
            // Sizes are UTF-8 byte counts of the decoded proofs: "pan card" is 8 bytes and
            // "aadhaar card scan" is 17; order and property names must match exactly.
            Assert.Equal("[{\"type\":\"pan\",\"size\":8},{\"type\":\"aadhaar\",\"size\":17}]", answer["idProofs"].ToJsonString());
        }

        [Fact]
        public async Task UploadBulk_WithoutProofs_ReturnsTheRefusal()
        {
            // A null idProofs list leaves no proof to send, and the reply must carry status
            // failure.
            var answer = JsonNode.Parse(await Post("UploadBulk", new { applicantDetails = new { applicantFirstName = "Asha" }, idProofs = (object)null }));

            Assert.Equal("failure", (string)answer["status"]);
        }

        [Fact]
        public async Task MaskAadhaar_StandardMasking_HidesTheFirstEightDigits()
        {
            var answer = JsonNode.Parse(await Post("MaskAadhaar", MaskRequest("Aadhaar: 1234 5678 9012.", "yes")));

            // The eight masked digits are counted past the spaces, so the third group and the
            // trailing full stop stay as they were.
            Assert.Equal(Base64("Aadhaar: XXXX XXXX 9012."), (string)answer["maskedFile"]);
            Assert.Equal(1, (int)answer["maskedAadhaarCount"]);
        }

        [Fact]
        public async Task MaskAadhaar_WithAFlagOtherThanYesOrNo_ReturnsTheRefusal()
        {
            var answer = JsonNode.Parse(await Post("MaskAadhaar", MaskRequest("Aadhaar: 1234 5678 9012.", "maybe")));

            Assert.Equal("maskStandardAadhaarOnly must be yes or no", (string)answer["error"]);
        }

        /// <summary>
        /// The second row puts double quotes in both the file name and the policy number, which
        /// must come back unchanged.
        /// </summary>
        [Theory]
        [InlineData("policy.pdf", "POL123")]
        [InlineData("Rao \"signed\" policy.pdf", "POL\"125\"")]
        public async Task OmniUploadZALDADOR_AddsTheDocumentToTheFolderOfThePolicyNumber(string fileName, string policyNumber)
        {
            // A folder name can be taken only once, so each test here uses its own policy number.
            var answer = JsonNode.Parse(await Post("OmniUploadZALDADOR", OmniRequest(fileName, Base64("%PDF-1.4 policy"), policyNumber)));

            Assert.Equal(policyNumber, (string)answer["folderName"]);
            Assert.Equal(fileName, (string)answer["documentName"]);
            // 15 is the byte length of "%PDF-1.4 policy".
            Assert.Equal(15, (int)answer["size"]);
        }

        [Fact]
        public async Task OmniUploadZALDADOR_WithoutAPolicyNumber_ReturnsTheFolderRefusal()
        {
            // An empty policy number gives an empty FolderName, which is refused in plain text, so
            // the reply is compared without parsing.
            var answer = await Post("OmniUploadZALDADOR", OmniRequest("policy.pdf", Base64("%PDF-1.4 policy"), ""));

            Assert.Equal("FolderName is empty", answer);
        }

        [Fact]
        public async Task OmniUploadZALDADOR_ForAPolicyWhoseFolderExists_ReturnsTheFolderStatus()
        {
            var request = OmniRequest("policy.pdf", Base64("%PDF-1.4 policy"), "POL126");
            // The first call makes folder POL126; the second finds the name taken and returns the
            // ExecuteAPI wrapper with status -50.
            await Post("OmniUploadZALDADOR", request);

            var answer = JsonNode.Parse(await Post("OmniUploadZALDADOR", request));

            Assert.Equal("-50", (string)answer["NGOExecuteAPIResponseBDO"]["outputData"]["NGOAddFolder_Output"]["Status"]);
        }

        [Fact]
        public async Task OmniUploadZALDADOR_WithAFileNotInBase64_ReturnsTheErrorMessage()
        {
            var answer = await Post("OmniUploadZALDADOR", OmniRequest("policy.pdf", "not base64!", "POL124"));

            // Only the phrase "Base-64" is checked; the space and the '!' fall outside the Base64
            // alphabet.
            Assert.Contains("Base-64", answer);
        }
    }
}
