namespace JalnoTro
{
    /// <summary>
    /// How and where PreSaveForm says a document is to be saved.
    /// </summary>
    public class DocItemSaveInfo
    {
        public enum SaveMethod
        {
            UndoCheckout,
            SaveAsNextMajor,
            SaveAsNextMinor,
            SaveAsNewDoc
        }

        public SaveMethod saveMethod;
        public string saveAsServerPath;
        public string saveAsServerFileName;
        public string nextVersion;
        public string versionLabel;
        public string description;
    }
}
