/*
 * Tests whether a decoded Completion Status value equals 4. It is the last check ExecuteValue
 * tries, and a match yields ValueID 6, shown as "Completer Abort (CA)".
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//
	//
	//	File:	Layer0Elem0Value4.cs
	//	Project:	Serial Protocol Toolkit (ALDEREL)
	//	Notes:
	//
	//	API Version:	7.5
	//
	//	Revision History
	//		6/06/2006	First Revision(for new protocol xml format)
	//
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//

#region The Layer0Elem0Value4 Class
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\

	public class Layer0Elem0Value4
	{
#region Public Functions
	//*-----------------------------------------------------------------------

		//-----------------------------------------------------------------------
		// Function		: Check()
		// Description	:
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			const UInt32	Check = 4;
			bool	r;
			// Raw value 4 matches here, while raw values 3, 5, 6 and 7 pass none of the four
			// checks. For those, ExecuteValue returns 0xffff and, unless DisableCheck is set,
			// appends "Invalid Value" to the error.
			r = (Value == Check);
			return r;
		}
#endregion
	//*-----------------------------------------------------------------------*\
	}

	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
#endregion											// The Layer0Elem0Value4 Class - END OF CODE
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
}
