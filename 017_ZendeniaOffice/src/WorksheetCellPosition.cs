/*
 * Holds a row and column index pair as a mutable value type; Equals, == and != all compare both
 * indices, and equal positions always hash alike.
 */
using System;

namespace Zendenia.Office
{
	public struct WorksheetCellPosition
	{
		#region Members

		private int _RowIndex;

		private int _ColumnIndex;

		#endregion

		#region Properties

		public int RowIndex
		{
			get { return _RowIndex; }
			set { _RowIndex = value; }
		}

		public int ColumnIndex
		{
			get { return _ColumnIndex; }
			set { _ColumnIndex = value; }
		}

		#endregion

		#region Operators

		public override int GetHashCode()
		{
			// XOR mixes both indices, so swapped pairs such as (2,5) and (5,2) both hash to 7 but
			// still differ under Equals.
			return _RowIndex ^ _ColumnIndex;
		}

		public override bool Equals(object obj)
		{
			// Null and other types return false here, before the unboxing cast.
			if (!(obj is WorksheetCellPosition)) return false;
			return Equals((WorksheetCellPosition)obj);
		}

		public bool Equals(WorksheetCellPosition other)
		{
			// Walk down the rank of most likely different
			if (_RowIndex != other._RowIndex)
				return false;
			return (_ColumnIndex == other._ColumnIndex);
		}

		public static bool operator ==(WorksheetCellPosition point1, WorksheetCellPosition point2)
		{
			return point1.Equals(point2);
		}

		public static bool operator !=(WorksheetCellPosition point1, WorksheetCellPosition point2)
		{
			return !point1.Equals(point2);
		}

		#endregion

		#region Constructors

		public WorksheetCellPosition(int rowIndex, int columnIndex)
		{
			_RowIndex = rowIndex;
			_ColumnIndex = columnIndex;
		}

		#endregion
	}
}
