/*
 * Keeps the state every panel shares in static fields and moves it to and from XML. Monster rows
 * add their changes to the running totals and raise updateMonster, the player panel sets the party
 * fields and updatePlayers, and Output polls both flags on each Update.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Xml.Serialization;
using TMPro;

namespace Assets
{
    class Global
    {
        public static bool updateMonster = true;
        public static bool updatePlayers = true;
        /// <summary>
        /// Running sums of each monster row's last contribution, updated by difference rather than
        /// recomputed.
        /// </summary>
        public static int totalXP = 0;
        public static int totalCount = 0;
        public static int playerLvl = 1;
        public static int playerCount = 1;
        public static double totalCR = 0;
        public static List<MonsterDB> monList = new List<MonsterDB>();
        public static Encounter encounter = new Encounter();

        
        /// <summary>
        /// Null until Output.Awake fills it, one option per loaded monster name.
        /// </summary>
        public static List<TMP_Dropdown.OptionData> dropdownOptions;

        public static void save(object item, string fileName)
        {
            var serializer = new XmlSerializer(item.GetType());
            // Creates or overwrites the file; closing the writer closes its stream too.
            var writer = new StreamWriter(fileName);
            serializer.Serialize(writer.BaseStream, item);
            writer.Close();
        }

        //deserealisation
        public static List<MonsterDB> loadMons(string fileName = "")
        {
            var serializer = new XmlSerializer(typeof(List<MonsterDB>));
            using var stream = new FileStream(fileName, FileMode.Open);
            // A document with a DTD makes the reader throw, and no external resources are
            // resolved.
            var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
            var result = serializer.Deserialize(reader) as List<MonsterDB>;
            // The using closes the file also when parsing throws.
            stream.Close();
            return result;
        }


        public static void loadEncounter(string fileName = "")
        {
            if (string.IsNullOrEmpty(fileName)) { return; }
            var serializer = new XmlSerializer(typeof(Encounter));
            using var stream = new FileStream(fileName, FileMode.Open);
            var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
            encounter = serializer.Deserialize(reader) as Encounter;
            stream.Close();
        }
    }
}
