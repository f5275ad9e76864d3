using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// Lists handed to the logic together, each by its position and, where given, under a name.
    /// </summary>
    [Serializable]
    public class ListContainer
    {
        private readonly List<KeyValuePair<string, object>> _Items = new List<KeyValuePair<string, object>>();

        public bool AllowIndexing { get; set; }

        public void Add(object vList)
        {
            Add(null, vList);
        }

        public void Add(string vName, object vList)
        {
            _Items.Add(new KeyValuePair<string, object>(vName, vList));
        }

        public object this[int vIndex]
        {
            get { return _Items[vIndex].Value; }
        }
    }
}
