/*
 * Plain string record for one admin setting: category, key, value, value type and description.
 */
using System;

namespace PayGuardian
{
    public class AdminSettingsDTO
    {
        public String category { get; set; }
        public String key { get; set; }
        public String value { get; set; }
        public String valueType { get; set; }
        public String description { get; set; }
    }
}
