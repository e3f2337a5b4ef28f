/// <summary>
/// Stand-in for the program's hidden string table: the real texts are not part of this source.
/// Get (MainForm) and agz (ApiKeyPanel) are one table under two names, so both return the same
/// placeholder "#" + id, which is never empty and differs from id to id.
/// </summary>
public static class StringResources {
    public static string Get(int id) {
        return "#" + id;
    }

    public static string agz(int id) {
        return Get(id);
    }
}
