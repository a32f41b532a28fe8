using System;
using System.Threading;

namespace App.Runtime
{
    /// <summary>
    /// Labels read at type initialization from the two resource tables; ReaderForm fills its card
    /// type list from CardTypeNames.
    /// </summary>
    internal static class LocalizedStrings
    {
        /// <summary>
        /// readonly stops the field being reassigned, not its elements being written.
        /// </summary>
        public static readonly string[] FieldNames;

        public static readonly string[] ColumnNames;

        public static readonly string[] CardTitles;

        /// <summary>
        /// Every length and slot index comes from ResourceLoaderA, read four bytes apart. A slot
        /// the table never names stays null. An index past the length throws here, and each later
        /// use of LocalizedStrings then throws TypeInitializationException.
        /// </summary>
        static LocalizedStrings()
        {
            string[] fieldNames = new string[ResourceLoaderA.ReadInt32(144)];
            fieldNames[ResourceLoaderA.ReadInt32(148)] = string.Empty;
            // Several slots share one string offset and so show one text.
            fieldNames[ResourceLoaderA.ReadInt32(152)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(156)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(160)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(164)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(168)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(172)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(176)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(180)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(184)] = ResourceLoaderB.GetString(250);
            fieldNames[ResourceLoaderA.ReadInt32(188)] = ResourceLoaderB.GetString(257);
            LocalizedStrings.FieldNames = fieldNames;
            string[] columnNames = new string[ResourceLoaderA.ReadInt32(192)];
            columnNames[ResourceLoaderA.ReadInt32(196)] = string.Empty;
            columnNames[ResourceLoaderA.ReadInt32(200)] = ResourceLoaderB.GetString(272);
            columnNames[ResourceLoaderA.ReadInt32(204)] = ResourceLoaderB.GetString(287);
            columnNames[ResourceLoaderA.ReadInt32(208)] = ResourceLoaderB.GetString(287);
            columnNames[ResourceLoaderA.ReadInt32(212)] = ResourceLoaderB.GetString(287);
            columnNames[ResourceLoaderA.ReadInt32(216)] = ResourceLoaderB.GetString(287);
            columnNames[ResourceLoaderA.ReadInt32(220)] = ResourceLoaderB.GetString(298);
            columnNames[ResourceLoaderA.ReadInt32(224)] = ResourceLoaderB.GetString(298);
            columnNames[ResourceLoaderA.ReadInt32(228)] = ResourceLoaderB.GetString(298);
            columnNames[ResourceLoaderA.ReadInt32(232)] = ResourceLoaderB.GetString(298);
            columnNames[ResourceLoaderA.ReadInt32(236)] = ResourceLoaderB.GetString(257);
            LocalizedStrings.ColumnNames = columnNames;
            string[] cardTitles = new string[ResourceLoaderA.ReadInt32(240)];
            cardTitles[ResourceLoaderA.ReadInt32(244)] = string.Empty;
            cardTitles[ResourceLoaderA.ReadInt32(248)] = ResourceLoaderB.GetString(305);
            cardTitles[ResourceLoaderA.ReadInt32(252)] = ResourceLoaderB.GetString(322);
            cardTitles[ResourceLoaderA.ReadInt32(256)] = ResourceLoaderB.GetString(322);
            cardTitles[ResourceLoaderA.ReadInt32(260)] = ResourceLoaderB.GetString(322);
            cardTitles[ResourceLoaderA.ReadInt32(264)] = ResourceLoaderB.GetString(322);
            cardTitles[ResourceLoaderA.ReadInt32(268)] = ResourceLoaderB.GetString(343);
            cardTitles[ResourceLoaderA.ReadInt32(272)] = ResourceLoaderB.GetString(343);
            cardTitles[ResourceLoaderA.ReadInt32(276)] = ResourceLoaderB.GetString(343);
            cardTitles[ResourceLoaderA.ReadInt32(280)] = ResourceLoaderB.GetString(343);
            cardTitles[ResourceLoaderA.ReadInt32(284)] = ResourceLoaderB.GetString(360);
            LocalizedStrings.CardTitles = cardTitles;
            // The order here is the card type code: ReaderForm sends cardTypeBox.SelectedIndex as
            // the type and selects a fetched card's type by index.
            string[] cardTypeNames = new string[ResourceLoaderA.ReadInt32(288)];
            cardTypeNames[ResourceLoaderA.ReadInt32(292)] = string.Empty;
            cardTypeNames[ResourceLoaderA.ReadInt32(296)] = ResourceLoaderB.GetString(1);
            cardTypeNames[ResourceLoaderA.ReadInt32(300)] = ResourceLoaderB.GetString(385);
            cardTypeNames[ResourceLoaderA.ReadInt32(304)] = ResourceLoaderB.GetString(420);
            cardTypeNames[ResourceLoaderA.ReadInt32(308)] = ResourceLoaderB.GetString(437);
            cardTypeNames[ResourceLoaderA.ReadInt32(312)] = ResourceLoaderB.GetString(450);
            cardTypeNames[ResourceLoaderA.ReadInt32(316)] = ResourceLoaderB.GetString(16);
            cardTypeNames[ResourceLoaderA.ReadInt32(320)] = ResourceLoaderB.GetString(37);
            cardTypeNames[ResourceLoaderA.ReadInt32(324)] = ResourceLoaderB.GetString(467);
            cardTypeNames[ResourceLoaderA.ReadInt32(328)] = ResourceLoaderB.GetString(484);
            cardTypeNames[ResourceLoaderA.ReadInt32(332)] = ResourceLoaderB.GetString(54);
            LocalizedStrings.CardTypeNames = cardTypeNames;
            LocalizedStrings.lastText = string.Empty;
            // Takes whatever Mutex the holder has at this moment, possibly null; it is not read
            // again.
            LocalizedStrings.instanceLock = SingleInstanceLockHolder.SingleInstanceLock;
        }

        /// <summary>
        /// Not readonly, unlike the three arrays above, so it can be replaced after initialization.
        /// </summary>
        public static string[] CardTypeNames;

        private static string lastText;

        private static Mutex instanceLock;

        private static EventHandler<System.Threading.Tasks.UnobservedTaskExceptionEventArgs> unobservedTaskHandler;
    }
}
