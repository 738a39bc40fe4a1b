/// <summary>
/// Pairs an int id with an int count, both zero by default.
/// </summary>
struct FacePrefsInformation {

    public int id;
    public int count;
}
