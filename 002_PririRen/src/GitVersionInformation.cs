[System.CodeDom.Compiler.GeneratedCode("GitVersionTask", "v5.0.0-beta2.50+374.3136d521e3de0f820df2cd57bc4584cd4fb4a1fb-master")]
internal static class GitVersionInformation
{
    public static string Major = "2";
    public static string Minor = "0";
    public static string Patch = "0";
    public static string PreReleaseTag = "";
    public static string PreReleaseTagWithDash = "";
    public static string PreReleaseLabel = "";
    public static string PreReleaseNumber = "";
    public static string WeightedPreReleaseNumber = "";
    public static string BuildMetaData = "";
    public static string BuildMetaDataPadded = "";
    public static string FullBuildMetaData = "Branch.master.Sha.b2b7a7a548ef67cbcf171ae0fcf34633c6d3df93";
    public static string MajorMinorPatch = "2.0.0";
    public static string SemVer = "2.0.0";
    public static string LegacySemVer = "2.0.0";
    public static string LegacySemVerPadded = "2.0.0";
    public static string AssemblySemVer = "2019.9.7.0";
    public static string AssemblySemFileVer = "2019.9.7.0";
    public static string FullSemVer = "2.0.0";
    public static string InformationalVersion = "2.0.0+Branch.master.Sha.b2b7a7a548ef67cbcf171ae0fcf34633c6d3df93";
    public static string BranchName = "master";
    public static string Sha = "b2b7a7a548ef67cbcf171ae0fcf34633c6d3df93";
    public static string ShortSha = "b2b7a7a";
    public static string NuGetVersionV2 = "2.0.0";
    public static string NuGetVersion = "2.0.0";
    public static string NuGetPreReleaseTagV2 = "";
    public static string NuGetPreReleaseTag = "";
    public static string VersionSourceSha = "b2b7a7a548ef67cbcf171ae0fcf34633c6d3df93";
    public static string CommitsSinceVersionSource = "1";
    public static string CommitsSinceVersionSourcePadded = "1";
    public static string CommitDate = "2020-01-28";
}
