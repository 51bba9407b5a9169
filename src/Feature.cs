/// <summary>
/// One copy step of an add-on in Features: a source under /Engine/.Features and its target path.
/// </summary>
public class Feature {

    public string source;
    public string target;
    /// <summary>
    /// True for most folder entries, false for most single-file entries.
    /// </summary>
    public bool isFolder;

    public Feature(string source, string target, bool isFolder) {
        this.source = source;
        this.target = target;
        this.isFolder = isFolder;
    }
}
