/// <summary>
/// Carries a masking request: the file plus seven string options choosing what to mask, what to
/// return, and a pre-masked check.
/// </summary>
public class MaskadhaarReq
{
    public string file { get; set; }
    public string maskStandardAadhaarOnly { get; set; }
    public string maskFullAadhaar { get; set; }
    public string maskQR { get; set; }
    public string returnMaskingInfo { get; set; }
    public string returnInputImage { get; set; }
    public string maskAllAadhaarNumbers { get; set; }
    public string checkPreMasked { get; set; }
}
