/*
 * File details and authorship of the inspected workbook, along with findings per inspection and a
 * count summary.
 */
using BellaTro.RiskFinder.Model.Inspections;
using BellaTro.RiskFinder.Model.Findings;
using System;
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Spreadsheet;

public class Workbook
{
	public string FileName { get; set; }
	/// <summary>
	/// Stored as an int, so it holds sizes only up to int.MaxValue bytes, about 2 GB.
	/// </summary>
	public int FileSizeBytes { get; set; }
	public string FileType { get; set; }
	public string FilePath { get; set; }
	public DateTime Created { get; set; }
	public string CreatedBy { get; set; }
	public DateTime LastModified { get; set; }
	public string LastModifiedBy { get; set; }

	public DateTime LastWriteTime { get; set; }

	public List<InspectionFindings> Inspections { get; set; }
	public FindingSummary FindingSummary { get; set; }
}
