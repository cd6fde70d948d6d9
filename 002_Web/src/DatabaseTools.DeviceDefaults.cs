/*
 * Seeds the company database with preset cash drawer, pole display and scale definitions. Each
 * method checks whether its table has any rows, and only when it is empty does it do the seeding.
 * Seeding logs a message through LogTools if that is set, queues a fixed list of rows with
 * InsertOnSubmit and commits them with one SubmitChanges. Each method then looks for one extra row
 * by Designation and, if it is absent, inserts it with its own commit. The methods share only the
 * CompanyDatabase context, LogTools and Resource, and none relies on another having run first.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Web
{
	public partial class DatabaseTools
	{
		/// <summary>
		/// Adds the preset cash drawers. Each StringInASCII row stores its open command as text in
		/// ASCIIStringToOpen, mostly a comma-separated list of numbers; the text is saved as
		/// written and is not parsed here. OpenType, stored as a byte, records which open field the
		/// row relies on.
		/// </summary>
		private void CashDrawerDefaults()
		{
			// Emptiness is the only trigger for seeding. A table with even one row, user-made or
			// not, gets no presets. A table whose rows were all deleted is seeded again on the
			// next call.
			if (!CompanyDatabase.CashDrawers.Any())
			{
				// Logging is optional: with LogTools null the seeding still goes ahead, without a
				// message. The message is the "DefaultSetInTable" resource formatted with the
				// table name.
				if (LogTools != null)
				{
					LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString(
						"DefaultSetInTable", "CashDrawer"), null, null);
				}

				// Rows are only queued here. Nothing reaches the database until SubmitChanges
				// below, which LINQ to SQL runs in a transaction by default, so a failure there
				// leaves none of the queued drawers inserted.
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Star",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 48, 25, 250"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Epson (1)",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 1, 50, 200"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Epson (2)",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 0, 50, 200"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Epson (3)",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 0, 27, 64"
				});
				// Unlike the neighbouring rows, this open string is a single quoted attribute text
				// rather than a list of numbers, yet it uses the same StringInASCII open type.
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Epson TM-T88V-i",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "\"drawer='drawer_1' time='pulse_100'\""
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Samsung SR100AG",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 30"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Samsung SRP200",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 1"
				});
				// This is the only ExternalFile row. It sets FileToOpen and leaves
				// ASCIIStringToOpen unset. Its Designation comes from resources, so the stored
				// text depends on the resource lookup at seeding time.
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = Resource.GetString("DefaultCashDrawerExternalFileDesignation"),
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.ExternalFile,
					FileToOpen = "draw.exe"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "IBM SurePos 500 3A",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "7"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "IBM SurePos 500 3B",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 7"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Bematech MP-20 CI",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 118, 100"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Daruma Dual DS 348",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "Daruma Dual DS 340",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 1, 50, 200"
				});
				CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
				{
					IsActive = true,
					Designation = "BTP 2002 NP(P)",
					OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
					ASCIIStringToOpen = "27, 112, 0, 48, 27"
				});
				// One commit for all fourteen queued drawers; after it, a later call sees a
				// non-empty table and takes the else branch.
				CompanyDatabase.SubmitChanges();
			}
			else
			{
				// This check sits in the else branch. So on a call that seeds an empty table,
				// "Star (1)" is not added; it appears only on a later call, once the table already
				// has rows. The match is on the exact Designation, so if that row is renamed,
				// another "Star (1)" is inserted.
				if (!CompanyDatabase.CashDrawers.Where(cd => cd.Designation == "Star (1)").Any())
				{
					CompanyDatabase.CashDrawers.InsertOnSubmit(new DorneTia.CashDrawer()
					{
						IsActive = true,
						Designation = "Star (1)",
						OpenType = (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII,
						ASCIIStringToOpen = "28"
					});
					// Commits only the single extra drawer.
					CompanyDatabase.SubmitChanges();
				}
			}
		}
		/// <summary>
		/// Seeds pole displays. Every row assigns each escape-sequence property, using an empty
		/// string instead of leaving it null. The sequences are Init plus Begin/End pairs for the
		/// whole display and for row 1 and row 2, in clear and write variants. Columns holds the
		/// row width, and CharacterMapping stores one eCharacterMapping value as a byte.
		/// </summary>
		private void PoleDisplayDefaults()
		{
			// The same empty-table rule as for cash drawers applies: a single existing row blocks
			// all eighteen presets.
			if (!CompanyDatabase.PoleDisplays.Any())
			{
				if (LogTools != null)
				{
					LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString(
						"DefaultSetInTable", "PoleDisplay"), null, null);
				}

				// Sequence text mixes plain numbers and quoted strings, each item separated by ",
				// ". Here each row's clear sequence is two number-plus-quoted-text pairs.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "ICD-2002",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"EU3\", 27, \"EU4\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"ED3\", 27, \"ED4\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, \"U\"",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "27, \"D\"",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// Clear sequences splice padding into a quoted item. With new String(' ', 20), the
				// row-1 value becomes 27, "QA", "<20 spaces>", 13. The row-2 value is built the
				// same way with 16 spaces. This is the only preset using CP850 mapping.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "POSMATE CD-5220 (2 x 20)",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"QA\", \"" + new String(' ', 20) + "\", 13",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"QB\", \"" + new String(' ', 16) + "\", 13",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, \"QA\"",
					EndWriteRow1EscapeSequence = "13",
					BeginWriteRow2EscapeSequence = "27, \"QB\"",
					EndWriteRow2EscapeSequence = "13",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.CP850
				});
				// Both clear sequences here pad with 16 spaces, which matches Columns = 16, the
				// only preset narrower than 20 columns.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "GIGANT",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"@\", \"" + new String(' ', 16) + "\", 27, \"#\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"@\", \"" + new String(' ', 16) + "\", 27, \"#\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, \"@\"",
					EndWriteRow1EscapeSequence = "27, \"#\"",
					BeginWriteRow2EscapeSequence = "27, \"@\"",
					EndWriteRow2EscapeSequence = "27, \"#\"",
					Columns = 16,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// The clear sequences are just a quoted run of 40 spaces with no numeric prefix,
				// and every write sequence is empty.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "PCU",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "\"" + new String(' ', 40) + "\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "\"" + new String(' ', 40) + "\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// DSP-800 and DSP-850 differ only in the fifth number of their shared prefix, 23
				// versus 32. That prefix also makes up the row-1 write sequence, while the row-2
				// write sequences stay empty.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "DSP-800",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "4, 1, \"P\", 49, 23, \"" + new String(' ', 40) + "\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "4, 1, \"P\", 49, 23, \"" + new String(' ', 40) + "\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "4, 1, \"P\", 49, 23",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "DSP-850",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "4, 1, \"P\", 49, 32, \"" + new String(' ', 40) + "\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "4, 1, \"P\", 49, 32, \"" + new String(' ', 40) + "\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "4, 1, \"P\", 49, 32",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// The same three-number sequence serves as both clear sequences and the row-1
				// write; the row-2 write is empty.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "ABS T20A",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "20, 10, 13",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "20, 10, 13",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "20, 10, 13",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "COP-POS",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "\"@CL@B4\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "\"@CL@B4\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// The row-2 write ends with the same escape text that begins the row-1 clear.
				// BETTLE VT100 and TOSHIBA below have this same shape, each with its own cursor
				// text.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "IBM POS",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"[H\", 27, \"[K\", 27, \"[H\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"[2H\", 27, \"[K\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "27, \"[2H\"",
					EndWriteRow2EscapeSequence = "27, \"[H\"",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// The two rows differ only in the third number, 0 for row 1 and 20 for row 2, and
				// 20 equals Columns. Each clear sequence appends a quoted run of 20 spaces to its
				// row's write prefix.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "PD-2100SP",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, 72, 0, \"" + new String(' ', 20) + "\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, 72, 20, \"" + new String(' ', 20) + "\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, 72, 0",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "27, 72, 20",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "BETTLE VT100",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"[H\", 27, \"[0K\", 27, \"[H\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"[2;1H\", 27, \"[0K\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, \"[H\"",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "27, \"[2;1H\"",
					EndWriteRow2EscapeSequence = "27, \"[H\"",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// The row-2 clear adds an extra quoted item before the same text used by the row-1
				// clear, and both write sequences are identical.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "JB-RS",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"[2J\", 27, \"[01,01h\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"[3m\", 27, \"[2J\", 27, \"[01,01h\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, \"[02,01h\"",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "27, \"[02,01h\"",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// This is the only preset with non-empty whole-display Begin and End sequences.
				// Its Init equals the row-1 clear and write prefix, and both write prefixes are
				// the same four numbers, as in DM-D105.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "DM-D106 (2x20)",
					InitEscapeSequence = "31, 36, 1, 1",
					BeginEscapeSequence = "27, 61, 2",
					EndEscapeSequence = "27, 61, 1",
					BeginClearRow1EscapeSequence = "31, 36, 1, 1",
					EndClearRow1EscapeSequence = "24",
					BeginClearRow2EscapeSequence = "31, 36, 1, 2",
					EndClearRow2EscapeSequence = "24",
					BeginWriteRow1EscapeSequence = "31, 36, 1, 1",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "31, 36, 1, 1",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// This differs from DM-D106 only in its Init sequence and in leaving the
				// whole-display Begin and End sequences empty.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "DM-D105 (2x20)",
					InitEscapeSequence = "27, 64",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "31, 36, 1, 1",
					EndClearRow1EscapeSequence = "24",
					BeginClearRow2EscapeSequence = "31, 36, 1, 2",
					EndClearRow2EscapeSequence = "24",
					BeginWriteRow1EscapeSequence = "31, 36, 1, 1",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "31, 36, 1, 1",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// This matches POSMATE except for 20-space padding on both rows and ASCII mapping
				// instead of CP850.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "CITYDESK",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"QA\", \"" + new String(' ', 20) + "\", 13",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"QB\", \"" + new String(' ', 20) + "\", 13",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, \"QA\"",
					EndWriteRow1EscapeSequence = "13",
					BeginWriteRow2EscapeSequence = "27, \"QB\"",
					EndWriteRow2EscapeSequence = "13",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "TOSHIBA",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "27, \"[1;1H\", 27, \"[0K\", 27, \"[1;1H\"",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "27, \"[2;1H\", 27, \"[0K\"",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "27, \"[1;1H\"",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "27, \"[2;1H\"",
					EndWriteRow2EscapeSequence = "27, \"[1;1H\"",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// Here the trailing 24 sits inside each Begin clear sequence, whereas the DM-D10x
				// presets put 24 in the End clear sequence.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "OMRON DP86 SERIES",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "31, 36, 1, 1, 24",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "31, 36, 1, 2, 24",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "31, 36, 1, 1",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "31, 36, 1, 2",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// This preset puts the 20-space padding in the End clear sequences instead of the
				// Begin ones. Each row's prefix ends in 0 or 20, as with PD-2100SP.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "IBM SurePOS 500",
					InitEscapeSequence = "",
					BeginEscapeSequence = "",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "17, 16, 0",
					EndClearRow1EscapeSequence = "\"" + new String(' ', 20) + "\"",
					BeginClearRow2EscapeSequence = "17, 16, 20",
					EndClearRow2EscapeSequence = "\"" + new String(' ', 20) + "\"",
					BeginWriteRow1EscapeSequence = "17, 16, 0",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "17, 16, 20",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.ASCII
				});
				// One commit for all eighteen queued displays.
				CompanyDatabase.SubmitChanges();
			}

			// This runs whether or not the table was just seeded, and after the commit above.
			// "PARTNER EM-200" is not in the preset list, so on an empty table both blocks insert,
			// leaving nineteen rows. The match is on the exact Designation.
			if (!CompanyDatabase.PoleDisplays.Where(pd => pd.Designation == "PARTNER EM-200").Any())
			{
				// Only BeginEscapeSequence is non-empty, and CharacterMapping is None, unlike
				// every seeded row, which uses ASCII or CP850.
				CompanyDatabase.PoleDisplays.InsertOnSubmit(new DorneTia.PoleDisplay()
				{
					IsActive = true,
					Designation = "PARTNER EM-200",
					InitEscapeSequence = "",
					BeginEscapeSequence = "27, 61, 2",
					EndEscapeSequence = "",
					BeginClearRow1EscapeSequence = "",
					EndClearRow1EscapeSequence = "",
					BeginClearRow2EscapeSequence = "",
					EndClearRow2EscapeSequence = "",
					BeginWriteRow1EscapeSequence = "",
					EndWriteRow1EscapeSequence = "",
					BeginWriteRow2EscapeSequence = "",
					EndWriteRow2EscapeSequence = "",
					Columns = 20,
					CharacterMapping = (byte)DorneTia.PoleDisplay.eCharacterMapping.None
				});
				CompanyDatabase.SubmitChanges();
			}
		}
		/// <summary>
		/// Seeds scales. Each row stores its request and marker sequences in the same
		/// comma-separated text form as the pole displays, with integer fields for weight start
		/// position, length, decimal count and response timeout. Every preset here uses 3 decimals
		/// and a timeout of 5000.
		/// </summary>
		private void ScaleDefaults()
		{
			// The same empty-table rule applies: any existing scale row blocks all four presets.
			if (!CompanyDatabase.Scales.Any())
			{
				if (LogTools != null)
				{
					LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString(
						"DefaultSetInTable", "Scale"), null, null);
				}

				// Every scale Designation comes from Resource.GetString, so the stored name is
				// whatever the resource returns when seeding runs.
				CompanyDatabase.Scales.InsertOnSubmit(new DorneTia.Scale()
				{
					IsActive = true,
					Designation = Resource.GetString("DefaultScaleSamsungPortugalProtocol"),
					InitEscapeSequence = "",
					AskWeightEscapeSequence = "\"W\",13",
					WeightStartEscapeSequence = "10",
					WeightEndEscapeSequence = "\"KG\"",
					WeightStartPosition = 1,
					WeightLength = 6,
					WeightDecimalsCount = 3,
					WaitResponseTimeout = 5000
				});
				// Here the start marker is empty and the start position is 0, while the first
				// preset uses a "10" marker and position 1.
				CompanyDatabase.Scales.InsertOnSubmit(new DorneTia.Scale()
				{
					IsActive = true,
					Designation = Resource.GetString("DefaultScaleSamsungSpainProtocol"),
					InitEscapeSequence = "",
					AskWeightEscapeSequence = "\"$\"",
					WeightStartEscapeSequence = "",
					WeightEndEscapeSequence = "13",
					WeightStartPosition = 0,
					WeightLength = 6,
					WeightDecimalsCount = 3,
					WaitResponseTimeout = 5000
				});
				// The request mixes a quoted string with numbers and has no spaces after the
				// commas, unlike the pole-display text. Start position 4 and length 5 differ from
				// the other presets.
				CompanyDatabase.Scales.InsertOnSubmit(new DorneTia.Scale()
				{
					IsActive = true,
					Designation = Resource.GetString("DefaultScaleTISAProtocol"),
					InitEscapeSequence = "",
					AskWeightEscapeSequence = "\"98100000\",13,10",
					WeightStartEscapeSequence = "",
					WeightEndEscapeSequence = "13,10",
					WeightStartPosition = 4,
					WeightLength = 5,
					WeightDecimalsCount = 3,
					WaitResponseTimeout = 5000
				});

				// This preset has the longest weight field of the seeded set, length 7 starting at
				// position 1, with 3 decimals.
				CompanyDatabase.Scales.InsertOnSubmit(new DorneTia.Scale()
				{
					IsActive = true,
					Designation = Resource.GetString("DefaultScaleDELTAProtocol"),
					InitEscapeSequence = "",
					AskWeightEscapeSequence = "\"D\",13,10",
					WeightStartEscapeSequence = "",
					WeightEndEscapeSequence = "13,10",
					WeightStartPosition = 1,
					WeightLength = 7,
					WeightDecimalsCount = 3,
					WaitResponseTimeout = 5000
				});
				// One commit for all four seeded scales.
				CompanyDatabase.SubmitChanges();
			}

			// This runs after any seeding and compares against Resource.GetString at call time. If
			// that resource returns different text than when the row was stored, the row is not
			// found and another ANKER row is inserted.
			if (!CompanyDatabase.Scales.Where(s => s.Designation == Resource.GetString("DefaultScaleANKERProtocol")).Any())
			{
				// This is the only scale preset with a non-empty InitEscapeSequence. Its start and
				// end markers are single numbers, and its weight field begins at position 7.
				CompanyDatabase.Scales.InsertOnSubmit(new DorneTia.Scale()
				{
					IsActive = true,
					Designation = Resource.GetString("DefaultScaleANKERProtocol"),
					InitEscapeSequence = "2,\"01\",27,\"0000\",3",
					AskWeightEscapeSequence = "5",
					WeightStartEscapeSequence = "2",
					WeightEndEscapeSequence = "3",
					WeightStartPosition = 7,
					WeightLength = 5,
					WeightDecimalsCount = 3,
					WaitResponseTimeout = 5000
				});
				// Commits the single added scale on its own, apart from the seeded set.
				CompanyDatabase.SubmitChanges();
			}
		}
	}
}
