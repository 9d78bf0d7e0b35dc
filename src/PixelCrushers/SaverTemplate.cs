using System;
namespace PixelCrushers
{

    /// <summary>
    /// This class is a template for writing a new saver.
    /// Copy it to create a new saver class.
    ///
    /// RecordData returns the saver's state as a string, and ApplyData
    /// restores the state from such a string.
    /// 
    /// If your saver has custom data to save, you can add it to its Data class
    /// the same way it was added here.
    /// </summary>
    public class SaverTemplate : Saver
    {

        public override string RecordData()
        {
            // Returning an empty string records no state for this saver.
            return string.Empty;
        }

        /// <summary>
        /// The saved string is ignored here, so loading a game restores nothing.
        /// </summary>
        public override void ApplyData(string s)
        {
        }

        [Serializable]
        public class Data
        {
            public bool someData;
        }
    }
}
