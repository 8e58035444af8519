/*
 * Plain data holders for one measurement: XafsData keeps header values plus a list of PointData
 * rows, each with two angles, a time and its own intensity list. No logic runs here, and every
 * list starts empty.
 */
using System;
using System.Collections.Generic;

namespace TaldeVel
{
    public class XafsData
    {
        public string Comment { get; set; }
        public string Mono { get; set; }
        public string FileName { get; set; }
        public string FullPath { get; set; }
        public string Facility { get; set; }
        public int DataNum { get; set; }
        public int BlockNum { get; set; }
        public int NDCH { get; set; }
        public decimal MonoD { get; set; }
        public MeasurementMode Mode { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Message { get; set; }
        public bool MSSD { get; set; }
        public string Header { get; set; }
        /// <summary>
        /// Serial starts as an empty string, while the other string properties start as null.
        /// </summary>
        public string Serial { get; set; } = "";
        /// <summary>
        /// Nothing here ties a row's Intensity count to NDCH, ChMode or Offset.
        /// </summary>
        public List<PointData> IntensityData { get; set; } = new List<PointData>();
        public List<int> ChMode { get; set; } = new List<int>();
        public List<decimal> Offset { get; set; } = new List<decimal>();
    }
    public class PointData
    {
        public decimal AngleC { get; set; }
        public decimal AngleO { get; set; }
        public decimal Time { get; set; }
        public List<decimal> Intensity { get; set; } = new List<decimal>();
    }
    public enum MeasurementMode
    {
        /// <summary>
        /// Explicit values fix each mode's integer when cast or stored.
        /// </summary>
        Transmission = 0,
        Fluorescence = 1,
        ElectronYield = 2
    }
}
