using System;
using UnityEngine;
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
        public Data data = new Data();

        public override string RecordData()
        {
            return JsonUtility.ToJson(data);
        }

        public override void ApplyData(string s)
        {
            if (string.IsNullOrEmpty(s)) return;
            data = JsonUtility.FromJson<Data>(s);
        }

        [Serializable]
        public class Data
        {
            public bool someData;
        }
    }
}
