// A plain stand-in for TextMeshPro's controls, holding only the members that src/ and example/ call;
// it is not TextMeshPro. The controls fire no events: the example calls the wired handler itself.
using System;
using System.Collections.Generic;

namespace TMPro
{
    public class TMP_Text
    {
        public string text;
    }

    public class TMP_InputField
    {
        public string text;
    }

    public class TMP_Dropdown
    {
        public List<OptionData> options = new List<OptionData>();
        public int value;

        /// <summary>
        /// Stands in for the opened list: writes the options' texts on one line.
        /// </summary>
        public void Show()
        {
            Console.WriteLine(string.Join(", ", options.ConvertAll(o => o.text)));
        }

        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }
    }
}
