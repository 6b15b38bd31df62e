/*
 * Holds one stored report parameter: a report code, an optional index, a type name, one nullable
 * slot for each value kind, the user id and parameter name, and optional solution data.
 */
using System;

namespace DataEvvarenMain
{
    public partial class ReportParametersView
    {
        public int Id { get; set; }
        public string ReportCode { get; set; }
        public Nullable<int> ParameterIndex { get; set; }
        /// <summary>
        /// ParameterType is free text, and nothing in this class checks that it matches the slot
        /// that holds a value.
        /// </summary>
        public string ParameterType { get; set; }
        /// <summary>
        /// Every value slot is nullable, so unused kinds stay null rather than taking a default.
        /// </summary>
        public Nullable<System.DateTime> DateParameter { get; set; }
        public Nullable<System.DateTime> DateTimeParameter { get; set; }
        public Nullable<int> IntegerParameter { get; set; }
        public Nullable<decimal> NumericParameter { get; set; }
        public string StringParameter { get; set; }
        public Nullable<bool> BoolParameter { get; set; }
        public string UserId { get; set; }
        public string ParameterName { get; set; }
        public Nullable<bool> IsSolution { get; set; }
        public string SolutionParams { get; set; }
    }
}
