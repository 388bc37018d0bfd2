/*
 * Classifies a key assignment for display by comparing it with a built-in default table for its
 * keypad type. GetButtonTypeForUI picks one of five tables from the keypad type. Key flags 1 and 2
 * are then reported directly as launch or broadcast. Otherwise the key's row is looked up by
 * keyCID, and the expected value for the key mode decides whether the key is Default or Custom.
 */
namespace RAPI_EXE
{

	internal partial class GetSettings
	{
		// Each row: keyCID, expected value in key mode 0, expected value in key mode 1.
		// A positive value is compared with the key code, a negative one (negated) with the key flag.
		private static readonly int[,] KeypadType1Defaults =
		{
			{ 0, 237, 237 },
			{ 1, -11, 91 },
			{ 2, -12, 117 },
			{ 254, -3, -3 },
			{ 3, -3, -3 },
			{ 13, -3, -3 },
			{ 21, -10, -10 },
			{ 4, -5, -5 },
			{ 5, -4, -4 },
			{ 9, 37, 36 },
			{ 10, 38, 33 },
			{ 11, 40, 34 },
			{ 12, 39, 35 },
			{ 16, 27, 27 },
			{ 28, 8, -9 },
			{ 24, 9, 9 },
			{ 36, 13, 13 },
			{ 40, 106, -7 },
			{ 41, 189, 121 },
			{ 43, 190, 123 },
			{ 44, 51, -8 },
			{ 17, 49, 112 },
			{ 18, 50, 113 },
			{ 19, 51, 114 },
			{ 25, 52, 115 },
			{ 26, 53, 116 },
			{ 27, 54, 117 },
			{ 33, 55, 118 },
			{ 34, 56, 119 },
			{ 35, 57, 120 },
			{ 42, 48, 122 },
		};

		/// <summary>
		/// Same row layout as the type 1 table, for keypad type 2.
		/// </summary>
		private static readonly int[,] KeypadType2Defaults =
		{
			{ 0, 237, 237 },
			{ 1, -11, 91 },
			{ 2, -12, 117 },
			{ 254, -3, -3 },
			{ 3, -3, -3 },
			{ 13, -3, -3 },
			{ 21, -10, -10 },
			{ 4, -5, -5 },
			{ 5, -4, -4 },
			{ 9, 37, 36 },
			{ 10, 38, 33 },
			{ 11, 40, 34 },
			{ 12, 39, 35 },
			{ 24, 9, 9 },
			{ 28, 8, -9 },
			{ 16, 27, 27 },
			{ 17, 32, 32 },
			{ 36, 13, 13 },
			{ 63, 50, 50 },
			{ 33, 55, 55 },
			{ 34, 190, -7 },
			{ 35, 188, -8 },
			{ 48, 65, 122 },
			{ 60, 66, 135 },
			{ 58, 67, 133 },
			{ 50, 68, 124 },
			{ 42, 69, 114 },
			{ 51, 70, 125 },
			{ 52, 71, 126 },
			{ 53, 72, 127 },
			{ 47, 73, 119 },
			{ 54, 74, 128 },
			{ 55, 75, 129 },
			{ 39, 76, 130 },
			{ 62, 77, 77 },
			{ 61, 78, 78 },
			{ 37, 79, 120 },
			{ 38, 80, 121 },
			{ 40, 81, 112 },
			{ 43, 82, 115 },
			{ 49, 83, 123 },
			{ 44, 84, 116 },
			{ 46, 85, 118 },
			{ 59, 86, 134 },
			{ 41, 87, 113 },
			{ 57, 88, 132 },
			{ 45, 89, 117 },
			{ 56, 90, 131 },
		};

		/// <summary>
		/// Used for keypad type 3. It uses its own keyCID numbering, so keyCIDs here mean different
		/// keys than in types 1 and 2.
		/// </summary>
		private static readonly int[,] KeypadType3Defaults =
		{
			{ 0, 125, 125 },
			{ 3, 126, 126 },
			{ 254, -3, -3 },
			{ 253, -3, -3 },
			{ 252, -3, -3 },
			{ 5, 37, 36 },
			{ 1, 38, 33 },
			{ 2, 40, 34 },
			{ 6, 39, 35 },
			{ 51, 27, 27 },
			{ 7, 32, 91 },
			{ 32, 8, -9 },
			{ 50, 13, 13 },
			{ 49, 190, 190 },
			{ 44, 49, 120 },
			{ 45, 50, 121 },
			{ 46, 51, 122 },
			{ 41, 52, 123 },
			{ 42, 53, -7 },
			{ 43, 54, -5 },
			{ 37, 55, 189 },
			{ 38, 56, -8 },
			{ 39, 57, -4 },
			{ 48, 48, 48 },
			{ 53, 112, 116 },
			{ 55, 113, 117 },
			{ 54, 114, 118 },
			{ 56, 115, 119 },
		};

		/// <summary>
		/// Used for keypad type 4. Row layout is the same as the other tables.
		/// </summary>
		private static readonly int[,] KeypadType4Defaults =
		{
			{ 0, 125, 125 },
			{ 3, 126, 126 },
			{ 254, -3, -3 },
			{ 253, -3, -3 },
			{ 252, -3, -3 },
			{ 5, 37, 36 },
			{ 1, 38, 33 },
			{ 2, 40, 34 },
			{ 6, 39, 35 },
			{ 51, 27, 27 },
			{ 32, 32, 91 },
			{ 36, 8, -9 },
			{ 50, 13, 13 },
			{ 49, 188, 188 },
			{ 47, 190, 190 },
			{ 37, 49, 49 },
			{ 38, 50, 50 },
			{ 39, 51, 51 },
			{ 41, 52, 52 },
			{ 42, 53, 53 },
			{ 43, 54, 54 },
			{ 44, 55, 55 },
			{ 45, 56, 56 },
			{ 46, 57, 57 },
			{ 48, 48, 48 },
			{ 53, 112, 122 },
			{ 54, 113, 123 },
			{ 55, 114, 124 },
			{ 56, 115, 125 },
			{ 57, 116, 116 },
			{ 58, 117, -7 },
			{ 59, 118, -5 },
			{ 60, 119, 119 },
			{ 61, 120, -8 },
			{ 62, 121, -4 },
		};

		/// <summary>
		/// Shared by keypad types 5, 6 and 7. In most rows both key modes expect the same value.
		/// </summary>
		private static readonly int[,] KeypadType5To7Defaults =
		{
			{ 0, 125, 125 },
			{ 3, 126, 126 },
			{ 254, -3, -3 },
			{ 253, -3, -3 },
			{ 252, -3, -3 },
			{ 5, 37, 37 },
			{ 1, 38, 38 },
			{ 2, 40, 40 },
			{ 6, 39, 39 },
			{ 51, 27, 27 },
			{ 32, 32, 32 },
			{ 36, 8, -9 },
			{ 50, 13, 13 },
			{ 49, 106, 106 },
			{ 47, 190, 190 },
			{ 8, 65, 65 },
			{ 9, 66, 66 },
			{ 10, 67, 67 },
			{ 12, 68, 68 },
			{ 13, 69, 69 },
			{ 14, 70, 70 },
			{ 15, 71, 71 },
			{ 16, 72, 72 },
			{ 17, 73, 73 },
			{ 18, 74, 74 },
			{ 19, 75, 75 },
			{ 20, 76, 76 },
			{ 21, 77, 77 },
			{ 22, 78, 78 },
			{ 23, 79, 79 },
			{ 24, 80, 80 },
			{ 25, 81, 81 },
			{ 26, 82, 82 },
			{ 27, 83, 83 },
			{ 28, 84, 84 },
			{ 29, 85, 85 },
			{ 30, 86, 86 },
			{ 31, 87, 87 },
			{ 33, 88, 88 },
			{ 34, 89, 89 },
			{ 35, 90, 90 },
			{ 37, 49, 49 },
			{ 38, 50, 50 },
			{ 39, 51, 51 },
			{ 41, 52, 52 },
			{ 42, 53, 53 },
			{ 43, 54, 54 },
			{ 44, 55, 55 },
			{ 45, 56, 56 },
			{ 46, 57, 57 },
			{ 48, 48, 48 },
		};

		public static ButtonAssignment.ButtonControl.Default.EButtonType GetButtonTypeForUI(int keypadType, int keyCID, int keyMode, int keyFlag, int keyCode, int keyShift, int keyLock, string keyExt)
		{
			// Stays Default when no row matches keyCID or keyMode is neither 0 nor 1.
			ButtonAssignment.ButtonControl.Default.EButtonType num = ButtonAssignment.ButtonControl.Default.EButtonType.Default;
			int[,] defaults;
			switch (keypadType)
			{
				case 1:
					defaults = KeypadType1Defaults;
					break;
				case 2:
					defaults = KeypadType2Defaults;
					break;
				case 3:
					defaults = KeypadType3Defaults;
					break;
				case 4:
					defaults = KeypadType4Defaults;
					break;
				case 5:
				case 6:
				case 7:
					defaults = KeypadType5To7Defaults;
					break;
				// An unknown keypad type returns Default before the flag checks, so flags 1 and 2
				// are not reported for it.
				default:
					return num;
			}

			// These flags win over any table comparison, whatever keyCID or keyMode is.
			if (keyFlag == 1)
			{
				return ButtonAssignment.ButtonControl.Default.EButtonType.LaunchApplication;
			}
			if (keyFlag == 2)
			{
				return ButtonAssignment.ButtonControl.Default.EButtonType.BroadcastEvent;
			}

			// Scans rows in order and uses only the first row whose keyCID matches.
			for (int row = 0; row < defaults.GetLength(0); row++)
			{
				if (defaults[row, 0] != keyCID)
				{
					continue;
				}

				int expected;
				if (keyMode == 0)
				{
					expected = defaults[row, 1];
				}
				else if (keyMode == 1)
				{
					expected = defaults[row, 2];
				}
				else
				{
					break;
				}

				// For example, keypad type 1, keyCID 28 and mode 0 expect 8, so the key is Default
				// only when keyCode is 8. In mode 1 the expected value is -9, so the key is
				// Default only when keyFlag is 9, and keyCode is ignored.
				bool isDefault = expected < 0 ? keyFlag == -expected : keyCode == expected;
				num = isDefault
					? ButtonAssignment.ButtonControl.Default.EButtonType.Default
					: ButtonAssignment.ButtonControl.Default.EButtonType.Custom;
				// A matched keyCID ends the search whether the result is Default or Custom.
				break;
			}

			return num;
		}
	}
}
