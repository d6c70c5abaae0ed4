/*
 * Turns order XML into IBelmeTroOrder objects, and holds the settings, document types and agents
 * that each format's factory reads back through the instance passed to it. CreateNew fills all
 * four properties, so it should run before any lookup; GetSettingValue searches the Settings list
 * that CreateNew takes from the retriever's Prefs.
 */
using Landmark.Infrastructure.CrossCutting.Utility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.XPath;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroProcess
    {
        /// <summary>
        /// Settings is read from setting.Prefs here, so a null setting throws
        /// NullReferenceException; the lists are stored as given, not copied.
        /// </summary>
        public static BelmeTroProcess CreateNew(Setting.Retriever setting, List<DocumentType> documentTypes, List<Agent> agents)
        {
            return new BelmeTroProcess
            {
                Setting = setting,
                Settings = setting.Prefs,
                DocumentTypes = documentTypes,
                Agents = agents
            };
        }

        public List<DocumentType> DocumentTypes { get; set; }
        public List<Setting> Settings { get; set; }
        public Setting.Retriever Setting { get; set; }
        public List<Agent> Agents { get; set; }

        /// <summary>
        /// Compares keys after NullSafeTrim and ToLower, so "Timeout" matches a stored "timeout";
        /// the first match in list order wins, and an empty string comes back instead of null when
        /// none matches.
        /// </summary>
        public string GetSettingValue(string settingKey)
        {
            foreach (Setting s in Settings)
            {
                if (s.SettingKey.NullSafeTrim().ToLower() == settingKey.NullSafeTrim().ToLower())
                {
                    return s.SettingValue;
                }
            }
            return "";
        }

        public IBelmeTroOrder GetBelmeTroEntityFromBenchmark(string xml)
        {

            return BenchmarkBelmeTro.CreateNewFromXML(xml, this);
        }

        /// <summary>
        /// Unlike the other parsers, this one receives the document types as an argument instead of
        /// using the DocumentTypes property, and also gets the setting retriever.
        /// </summary>
        public IBelmeTroOrder GetBelmeTroEntityFromStandard(string xml, IEnumerable<DocumentType> documentTypes)
        {
            return StandardBelmeTro.CreateNewFromXML(xml, this, documentTypes, Setting);
        }

        public IBelmeTroOrder GetBelmeTroEntityFromNative(string xml)
        {
            return NativeBelmeTro.CreateNewFromXML(xml, this);
        }

        public IBelmeTroOrder GetBelmeTroEntityFromNPria12(string xml)
        {
            return Pria12BelmeTro.CreateNewFromXML(xml, this);
        }

        public IBelmeTroOrder GetBelmeTroEntityFromNPria20(string xml)
        {
            return Pria20BelmeTro.CreateNewFromXML(xml, this);
        }

        public IBelmeTroOrder GetBelmeTroEntityFromNPria31(string xml)
        {
            return Pria31BelmeTro.CreateNewFromXML(xml, this);
        }

        /// <summary>
        /// Routes the XML to the parser named by GetBelmeTroFormat; the Native, Benchmark and Pria
        /// cases call the same factories as the dedicated methods above.
        /// </summary>
        public IBelmeTroOrder GetBelmeTroEntityFromUnknownSource(string xml)
        {
            BelmeTroFormat format = GetBelmeTroFormat(xml);
            switch (format)
            {
                case BelmeTroFormat.Native:
                    return NativeBelmeTro.CreateNewFromXML(xml, this);
                case BelmeTroFormat.Benchmark:
                    return BenchmarkBelmeTro.CreateNewFromXML(xml, this);
                case BelmeTroFormat.Pria12:
                    return Pria12BelmeTro.CreateNewFromXML(xml, this);
                case BelmeTroFormat.Pria20:
                    return Pria20BelmeTro.CreateNewFromXML(xml, this);
                case BelmeTroFormat.Pria31:
                    return Pria31BelmeTro.CreateNewFromXML(xml, this);
                default:
                    return GetUnknownResponseObject(xml);
            }
        }

        public IBelmeTroOrder GetUnknownResponseObject(string xml)
        {
            return null;
        }

        public BelmeTroFormat GetBelmeTroFormat(string xml)
        {
            return BelmeTroFormat.Benchmark;
        }
    }
}
