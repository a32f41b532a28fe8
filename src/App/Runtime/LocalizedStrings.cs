using System;
using System.Threading;

namespace App.Runtime
{
    internal static class LocalizedStrings
    {
        public static readonly string[] FieldNames;

        public static readonly string[] ColumnNames;

        public static readonly string[] ErrorLabels;

        static LocalizedStrings()
        {
            string[] fieldNames = new string[ResourceLoaderA.sr(144)];
            fieldNames[ResourceLoaderA.sr(148)] = string.Empty;
            fieldNames[ResourceLoaderA.sr(152)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(156)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(160)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(164)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(168)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(172)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(176)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(180)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(184)] = ResourceLoaderB.st(250);
            fieldNames[ResourceLoaderA.sr(188)] = ResourceLoaderB.st(257);
            LocalizedStrings.FieldNames = fieldNames;
            string[] columnNames = new string[ResourceLoaderA.sr(192)];
            columnNames[ResourceLoaderA.sr(196)] = string.Empty;
            columnNames[ResourceLoaderA.sr(200)] = ResourceLoaderB.st(272);
            columnNames[ResourceLoaderA.sr(204)] = ResourceLoaderB.st(287);
            columnNames[ResourceLoaderA.sr(208)] = ResourceLoaderB.st(287);
            columnNames[ResourceLoaderA.sr(212)] = ResourceLoaderB.st(287);
            columnNames[ResourceLoaderA.sr(216)] = ResourceLoaderB.st(287);
            columnNames[ResourceLoaderA.sr(220)] = ResourceLoaderB.st(298);
            columnNames[ResourceLoaderA.sr(224)] = ResourceLoaderB.st(298);
            columnNames[ResourceLoaderA.sr(228)] = ResourceLoaderB.st(298);
            columnNames[ResourceLoaderA.sr(232)] = ResourceLoaderB.st(298);
            columnNames[ResourceLoaderA.sr(236)] = ResourceLoaderB.st(257);
            LocalizedStrings.ColumnNames = columnNames;
            string[] errorLabels = new string[ResourceLoaderA.sr(240)];
            errorLabels[ResourceLoaderA.sr(244)] = string.Empty;
            errorLabels[ResourceLoaderA.sr(248)] = ResourceLoaderB.st(305);
            errorLabels[ResourceLoaderA.sr(252)] = ResourceLoaderB.st(322);
            errorLabels[ResourceLoaderA.sr(256)] = ResourceLoaderB.st(322);
            errorLabels[ResourceLoaderA.sr(260)] = ResourceLoaderB.st(322);
            errorLabels[ResourceLoaderA.sr(264)] = ResourceLoaderB.st(322);
            errorLabels[ResourceLoaderA.sr(268)] = ResourceLoaderB.st(343);
            errorLabels[ResourceLoaderA.sr(272)] = ResourceLoaderB.st(343);
            errorLabels[ResourceLoaderA.sr(276)] = ResourceLoaderB.st(343);
            errorLabels[ResourceLoaderA.sr(280)] = ResourceLoaderB.st(343);
            errorLabels[ResourceLoaderA.sr(284)] = ResourceLoaderB.st(360);
            LocalizedStrings.ErrorLabels = errorLabels;
            string[] messageLabels = new string[ResourceLoaderA.sr(288)];
            messageLabels[ResourceLoaderA.sr(292)] = string.Empty;
            messageLabels[ResourceLoaderA.sr(296)] = ResourceLoaderB.st(1);
            messageLabels[ResourceLoaderA.sr(300)] = ResourceLoaderB.st(385);
            messageLabels[ResourceLoaderA.sr(304)] = ResourceLoaderB.st(420);
            messageLabels[ResourceLoaderA.sr(308)] = ResourceLoaderB.st(437);
            messageLabels[ResourceLoaderA.sr(312)] = ResourceLoaderB.st(450);
            messageLabels[ResourceLoaderA.sr(316)] = ResourceLoaderB.st(16);
            messageLabels[ResourceLoaderA.sr(320)] = ResourceLoaderB.st(37);
            messageLabels[ResourceLoaderA.sr(324)] = ResourceLoaderB.st(467);
            messageLabels[ResourceLoaderA.sr(328)] = ResourceLoaderB.st(484);
            messageLabels[ResourceLoaderA.sr(332)] = ResourceLoaderB.st(54);
            LocalizedStrings.MessageLabels = messageLabels;
            LocalizedStrings.lastText = string.Empty;
            LocalizedStrings.instanceLock = Holder229.SingleInstanceLock;
        }

        public static string[] MessageLabels;

        private static string lastText;

        private static Mutex instanceLock;

        private static EventHandler<System.Threading.Tasks.UnobservedTaskExceptionEventArgs> unobservedTaskHandler;
    }
}
