/// <summary>
/// Holds the module name as a compile-time string constant.
/// </summary>
internal readonly struct Defines
{
    public const string ModuleName = "SHEELAI";
}
