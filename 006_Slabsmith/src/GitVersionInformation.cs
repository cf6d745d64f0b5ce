/*
 * Holds build version details as static strings, filled once by the static constructor. Most
 * values come from InitHelper.GetString by integer key, and fields given the same key receive the
 * same result. For example, MajorMinorPatch, SemVer, the two legacy fields, FullSemVer and both
 * NuGet version fields all use one key. The pre-release, build metadata and NuGet tag fields get
 * literal empty text instead of a lookup.
 */
using System.Runtime.CompilerServices;
using QMLrA1n50lnWDq8ZGK;
internal static class GitVersionInformation {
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
    [MethodImpl(MethodImplOptions.NoInlining)]
    static GitVersionInformation() {
        // The runtime runs this constructor once, before the first access to any of these fields,
        // so a reader never sees a field before its assignment here.
        GitVersionInformation.Major = InitHelper.GetString(0);
        GitVersionInformation.Minor = InitHelper.GetString(12);
        GitVersionInformation.Patch = InitHelper.GetString(18);
        // These seven fields, down to BuildMetaDataPadded, get empty text directly, with no
        // lookup.
        GitVersionInformation.PreReleaseTag = "";
        GitVersionInformation.PreReleaseTagWithDash = "";
        GitVersionInformation.PreReleaseLabel = "";
        GitVersionInformation.PreReleaseNumber = "";
        GitVersionInformation.WeightedPreReleaseNumber = "";
        GitVersionInformation.BuildMetaData = "";
        GitVersionInformation.BuildMetaDataPadded = "";
        GitVersionInformation.FullBuildMetaData = InitHelper.GetString(24);
        // Key 144 feeds seven fields: this one, the next three, FullSemVer and both NuGet version
        // fields.
        GitVersionInformation.MajorMinorPatch = InitHelper.GetString(144);
        GitVersionInformation.SemVer = InitHelper.GetString(144);
        GitVersionInformation.LegacySemVer = InitHelper.GetString(144);
        GitVersionInformation.LegacySemVerPadded = InitHelper.GetString(144);
        // Both assembly version fields share key 164, so they always hold the same string.
        GitVersionInformation.AssemblySemVer = InitHelper.GetString(164);
        GitVersionInformation.AssemblySemFileVer = InitHelper.GetString(164);
        GitVersionInformation.FullSemVer = InitHelper.GetString(144);
        GitVersionInformation.InformationalVersion = InitHelper.GetString(188);
        GitVersionInformation.BranchName = InitHelper.GetString(326);
        // Sha and VersionSourceSha share key 342.
        GitVersionInformation.Sha = InitHelper.GetString(342);
        GitVersionInformation.ShortSha = InitHelper.GetString(426);
        GitVersionInformation.NuGetVersionV2 = InitHelper.GetString(144);
        GitVersionInformation.NuGetVersion = InitHelper.GetString(144);
        // Like the pre-release fields, the NuGet tags are set to empty text without a lookup.
        GitVersionInformation.NuGetPreReleaseTagV2 = "";
        GitVersionInformation.NuGetPreReleaseTag = "";
        GitVersionInformation.VersionSourceSha = InitHelper.GetString(342);
        // The count and its padded form use different keys, 444 and 452, so the two strings can
        // differ.
        GitVersionInformation.CommitsSinceVersionSource = InitHelper.GetString(444);
        GitVersionInformation.CommitsSinceVersionSourcePadded = InitHelper.GetString(452);
        GitVersionInformation.CommitDate = InitHelper.GetString(464);
    }
}
