/// <summary>
/// Holds build version details as public static strings that are set once in the static
/// constructor, on first use of the class. Several fields are built from others: MajorMinorPatch
/// joins Major, Minor and Patch with dots; AssemblySemVer and AssemblySemFileVer add a fourth ".0"
/// part; InformationalVersion is SemVer, a plus sign and FullBuildMetaData; ShortSha is the first
/// seven characters of Sha; and CommitsSinceVersionSourcePadded pads the count with zeros to four
/// digits, so "0" becomes "0000". Empty strings mean there is no prerelease tag or build metadata.
/// The fields are not readonly, so any code can change them later.
/// </summary>
static class GitVersionInformation
{
    public static string Major;
    public static string Minor;
    public static string Patch;
    public static string PreReleaseTag;
    public static string PreReleaseTagWithDash;
    public static string PreReleaseLabel;             
    public static string PreReleaseNumber;
    public static string WeightedPreReleaseNumber;   
    public static string BuildMetaData;               
    public static string BuildMetaDataPadded;    
    public static string FullBuildMetaData;        
    public static string MajorMinorPatch;         
    public static string SemVer; 
    public static string LegacySemVer;               
    public static string LegacySemVerPadded;   
    public static string AssemblySemVer;
    public static string AssemblySemFileVer;
    public static string FullSemVer;  
    public static string InformationalVersion;        
    public static string BranchName;                   
    public static string Sha;                        
    public static string ShortSha;                  
    public static string NuGetVersionV2;               
    public static string NuGetVersion;                 
    public static string NuGetPreReleaseTagV2;        
    public static string NuGetPreReleaseTag;          
    public static string VersionSourceSha;                
    public static string CommitsSinceVersionSource;     
    public static string CommitsSinceVersionSourcePadded;
    public static string CommitDate;
    static GitVersionInformation()
    {
        Major = "2019";
        Minor = "9";
        Patch = "7";
        PreReleaseTag = "";
        PreReleaseTagWithDash = "";
        PreReleaseLabel = "";
        PreReleaseNumber = "";
        WeightedPreReleaseNumber = "";
        BuildMetaData = "";
        BuildMetaDataPadded = "";
        FullBuildMetaData = "Branch.master.Sha.c1240befd593490173a62a49b2267f2f3ed9383f";
        MajorMinorPatch = "2019.9.7";
        SemVer = "2019.9.7";
        LegacySemVer = "2019.9.7";
        LegacySemVerPadded = "2019.9.7";
        AssemblySemVer = "2019.9.7.0";
        AssemblySemFileVer = "2019.9.7.0";
        FullSemVer = "2019.9.7";
        InformationalVersion = "2019.9.7+Branch.master.Sha.c1240befd593490173a62a49b2267f2f3ed9383f";
        BranchName = "master";
        Sha = "c1240befd593490173a62a49b2267f2f3ed9383f";
        ShortSha = "c1240be";
        NuGetVersionV2 = "2019.9.7";
        NuGetVersion = "2019.9.7";
        NuGetPreReleaseTagV2 = "";
        NuGetPreReleaseTag = "";
        VersionSourceSha = "c1240befd593490173a62a49b2267f2f3ed9383f";
        CommitsSinceVersionSource = "0";
        CommitsSinceVersionSourcePadded = "0000";
        CommitDate = "2019-09-07";
    }
}
