/*
 * Tests whether a decoded Completion Status value equals 1. ExecuteValue tries it second, after
 * the check for 0, and a match yields ValueID 4, which is displayed as "Unsupported Request (UR)".
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//
	//
	//	File:	Layer0Elem0Value2.cs
	//	Project:	Serial Protocol Toolkit (ALDEREL)
	//	Notes:
	//
	//	API Version:	7.5
	//
	//	Revision History
	//		6/06/2006	First Revision(for new protocol xml format)
	//
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//

#region The Layer0Elem0Value2 Class
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\

	public class Layer0Elem0Value2
	{
#region Public Functions
	//*-----------------------------------------------------------------------

		//-----------------------------------------------------------------------
		// Function		: Check()
		// Description	:
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			const UInt32	Check = 1;
			bool	r;
			// For example, a raw value of 1 fails the first check (0) and passes here, so
			// ExecuteValue returns 4; GetFieldType lists the same pairing as known value 1 with ID
			// 4.
			r = (Value == Check);
			return r;
		}
#endregion
	//*-----------------------------------------------------------------------*\
	}

	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
#endregion											// The Layer0Elem0Value2 Class - END OF CODE
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
}
