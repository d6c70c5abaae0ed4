/*
 * Declares shared services: the current date and time, which may come back without a value,
 * message logging, a database update step and setting lookup by key.
 */
using System;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.GlobalService
{
    public interface IGlobalService : IInitLandmarkConnection
    {
        Nullable<DateTime> GetCurrentDateTime();

        void LogMessage(string source, string message, string type, string category);

        void PerformDBUpdate();

        Setting GetSettingByKey(string key);
    }
}
