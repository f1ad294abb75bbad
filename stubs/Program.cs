// Stand-in for HyperVerge (CKYC upload, Aadhaar masking) and Newgen OmniDocs (ExecuteAPI, add document),
// so that HyperV_Upload runs and is tested on this machine. Folders and documents are kept in memory.
using System.Collections.Concurrent;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;
using Microsoft.Net.Http.Headers;

var app = WebApplication.CreateBuilder(args).Build();
var folders = new ConcurrentDictionary<string, (string Name, ConcurrentDictionary<string, byte[]> Documents)>();
long nextFolderIndex = 10400000, nextDocumentIndex = 50000000;

// HyperVerge CKYC upload: the applicant's details as `metadata`, each id proof as a part named after its type.
app.MapPost("/ckyc/upload", async (HttpRequest request) =>
{
    var missing = new[] { "appid", "appkey", "transactionId" }.FirstOrDefault(h => StringValues.IsNullOrEmpty(request.Headers[h]));
    if (missing != null)
        return Refuse($"header {missing} is missing");
    var parts = await ReadParts(request);
    if (!parts.Remove("metadata", out var metadata) || parts.Count == 0)
        return Refuse("metadata and at least one id proof are needed");
    var applicant = JsonNode.Parse(metadata);
    var name = string.Join(" ", new[] { "applicantFirstName", "applicantMiddleName", "applicantLastName" }
        .Select(field => (string)applicant?[field]).Where(part => !string.IsNullOrEmpty(part)));
    return Results.Json(new
    {
        status = "success",
        transactionId = request.Headers["transactionId"].ToString(),
        applicantName = name,
        idProofs = parts.Select(part => new { type = part.Key, size = part.Value.Length })
    });
});

// HyperVerge Aadhaar masking, on a text file: masks the first 8 or all 12 digits of each Aadhaar number.
app.MapPost("/aadhaar/mask", async (HttpRequest request) =>
{
    var parts = await ReadParts(request);
    var flags = new[] { "maskStandardAadhaarOnly", "maskFullAadhaar", "maskQR", "returnMaskingInfo", "returnInputImage", "maskAllAadhaarNumbers", "checkPreMasked" }
        .ToDictionary(flag => flag, flag => parts.TryGetValue(flag, out var value) ? Encoding.UTF8.GetString(value) : null);
    var wrong = flags.FirstOrDefault(flag => flag.Value != "yes" && flag.Value != "no").Key;
    if (wrong != null)
        return Refuse($"{wrong} must be yes or no");
    if (!parts.TryGetValue("file", out var file) || file.Length == 0)
        return Refuse("file is empty");
    var digits = flags["maskFullAadhaar"] == "yes" ? 12 : flags["maskStandardAadhaarOnly"] == "yes" ? 8 : 0;
    var masked = 0;
    var text = Regex.Replace(Encoding.UTF8.GetString(file), @"(?<!\d)\d{4} ?\d{4} ?\d{4}(?!\d)", number =>
    {
        if (digits == 0)
            return number.Value;
        masked++;
        var seen = 0;
        return string.Concat(number.Value.Select(c => char.IsDigit(c) && seen++ < digits ? 'X' : c));
    });
    var answer = new JsonObject { ["status"] = "success", ["maskedFile"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) };
    if (flags["returnMaskingInfo"] == "yes")
        answer["maskedAadhaarCount"] = masked;
    return Results.Json(answer);
});

// OmniDocs ExecuteAPI, NGOAddFolder: makes the folder and answers with its new index. A blank name is refused in plain text; a name already taken gets status -50 and no folder.
app.MapPost("/omnidocs/ExecuteAPI", async (HttpRequest request) =>
{
    var folder = (await JsonNode.ParseAsync(request.Body))?["NGOExecuteAPIBDO"]?["inputData"]?["NGOAddFolder_Input"]?["Folder"];
    if (folder == null)
        return Refuse("NGOExecuteAPIBDO.inputData.NGOAddFolder_Input.Folder is missing");
    var folderName = (string)folder["FolderName"];
    if (string.IsNullOrEmpty(folderName))
        return Results.Text("FolderName is empty", statusCode: 400);
    if (folders.Values.Any(existing => existing.Name == folderName))
        return AddFolderAnswer(new { Status = "-50", Option = "NGOAddFolder", Error = $"folder {folderName} already exists" });
    var folderIndex = Interlocked.Increment(ref nextFolderIndex).ToString();
    folders[folderIndex] = (folderName, new ConcurrentDictionary<string, byte[]>());
    return AddFolderAnswer(new
    {
        Status = "0",
        Option = "NGOAddFolder",
        Folder = new { FolderIndex = folderIndex, FolderName = folderName, ParentFolderIndex = (string)folder["ParentFolderIndex"] }
    });

    // ExecuteAPI's answer around an NGOAddFolder_Output, in OmniDocs's own property names.
    static IResult AddFolderAnswer(object output) =>
        Results.Json(new { NGOExecuteAPIResponseBDO = new { statusCode = "0", outputData = new { NGOAddFolder_Output = output } } }, JsonSerializerOptions.Default);
});

// OmniDocs add document: keeps the file under a folder that ExecuteAPI made.
app.MapPost("/omnidocs/addDocument", async (HttpRequest request) =>
{
    var parts = await ReadParts(request);
    var document = parts.TryGetValue("NGOAddDocumentBDO", out var bdo) ? JsonNode.Parse(bdo)?["NGOAddDocumentBDO"] : null;
    var folderIndex = (string)document?["folderIndex"];
    if (folderIndex == null || !folders.TryGetValue(folderIndex, out var folder))
        return Refuse($"folder {folderIndex} does not exist");
    var file = parts.GetValueOrDefault("file", []);
    var documentIndex = Interlocked.Increment(ref nextDocumentIndex).ToString();
    folder.Documents[documentIndex] = file;
    return Results.Json(new { status = "0", documentIndex, folderIndex, folderName = folder.Name, documentName = (string)document["documentName"], size = file.Length });
});

app.Run("http://127.0.0.1:9090");

static IResult Refuse(string error) => Results.Json(new { status = "failure", error }, statusCode: 400);

// The service's parts carry no filename: the raw sections are read so that bytes stay bytes.
static async Task<Dictionary<string, byte[]>> ReadParts(HttpRequest request)
{
    var parts = new Dictionary<string, byte[]>();
    var boundary = HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(request.ContentType).Boundary).Value;
    var reader = new MultipartReader(boundary, request.Body);
    for (var section = await reader.ReadNextSectionAsync(); section != null; section = await reader.ReadNextSectionAsync())
    {
        using var body = new MemoryStream();
        await section.Body.CopyToAsync(body);
        parts[HeaderUtilities.RemoveQuotes(ContentDispositionHeaderValue.Parse(section.ContentDisposition).Name).Value] = body.ToArray();
    }
    return parts;
}
