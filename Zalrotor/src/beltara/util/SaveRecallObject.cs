using System.IO;

namespace beltara.util
{
    /// <summary>
    /// Interface for objects that perform save and recall operations.
    /// </summary>
    public interface SaveRecallObject
    {

        /// <summary>
        /// Settings string used when nothing was saved.
        /// </summary>
        string defaultSettingString();
        /// <summary>
        /// Recall reads text while save writes binary, so the two formats differ.
        /// </summary>
        void recallFromReader(StreamReader aReader);
        void saveToStream(BinaryWriter aStream);
     }
}
