/*
 * Describes one file entry with its paths, icon, memo, selection flag, number and source id.
 * Equals and GetHashCode both use only Filename, so hash-based collections and List lookups such
 * as Contains treat records with the same name but different paths as the same entry.
 */
using System;
using System.Collections.Generic;

namespace MobileDeployment.Helper.Inner
{
	public class CyvatraFileRecord : IEquatable<CyvatraFileRecord>
	{
		public string Filename { get; set; }
		public string FilePath { get; set; }
		public string LocalPath { get; set; }
		public string IconPath { get; set; }
        public string Memo { get; set; }
		public bool Selected { get; set; }
        public int Number { get; set; }

        public RecordSourceId CurrentID { get; set; }

		/// <summary>
		/// Memo and Number are not assigned, so a new record has a null Memo and Number 0.
		/// </summary>
		public CyvatraFileRecord()
		{
			Filename = string.Empty;
			FilePath = string.Empty;
			LocalPath = string.Empty;
			IconPath = string.Empty;
			Selected = false;
            CurrentID = RecordSourceId.NOT_ASSIGN;
		}

		/// <summary>
		/// Deep copy
		/// </summary>
		public CyvatraFileRecord Clone()
		{
			// Every property is copied into a new instance, so later assignments on either record
			// do not change the other.
			return new CyvatraFileRecord
			{
				Filename = this.Filename,
				FilePath = this.FilePath,
				LocalPath = this.LocalPath,
				IconPath = this.IconPath,
                Memo = this.Memo,
				Selected = this.Selected,
                Number = this.Number,
                CurrentID = this.CurrentID
			};
		}

		/// <summary>
		/// Implementation of interface IEquatable
		/// </summary>
		public bool Equals(CyvatraFileRecord other)
		{
			//Check if other is null.
			if (Object.ReferenceEquals(other, null))
			{
				return false;
			}

			//Check if two value refernce the same point.
			if (Object.ReferenceEquals(this, other))
			{
				return true;
			}

			//Check if the properties are equal.
			return Filename.Equals(other.Filename);
		}

		/// <summary>
		/// Calculate HashCode
		/// </summary>
		public override int GetHashCode()
		{
			int hashFilename = (Filename == null ? 0 : Filename.GetHashCode());
			return hashFilename;
		}

	}

    public class CyvatraFileRecordList : List<CyvatraFileRecord>
    {
    }
}
