/*
 * Drives FrmDisplayDefaults in a shown window and checks the static settings it shows on opening
 * and writes back as its controls change. Each test gets a fresh 40 by 20 DxDraw with no objects
 * and an open dialog, and Dispose disposes whichever dialog is current. Private controls are
 * reached by field name through reflection, and Click and Set act on them as a user would, so the
 * dialog's own handlers do the writing. Redrawn reads the screen image and then blanks it, so a
 * call before an action and one after tell whether the action drew the screen.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.solvetix.CapView.DB.Objects;
using com.solvetix.CapView.Forms;
using com.solvetix.CapView.Util;
using com.solvetix.UtilG;
using Xunit;

namespace com.solvetix.Tests
{
	/// <summary>
	/// The Display Defaults dialog in a real window, driven through its own controls.
	/// </summary>
	public class DisplayDefaultsTests : IDisposable
	{
		/// <summary>
		/// The dialog under test. Open replaces it, so a test that reopens closes the current one
		/// first; closing a form opened by Show also disposes it.
		/// </summary>
		FrmDisplayDefaults dialog;

		public DisplayDefaultsTests()
		{
			// The tests rely on a redraw of an empty object list leaving pixel (0,0) in the
			// background colour, which is what Redrawn looks for.
			DbScreen.DxDraw1 = new DxDraw(40, 20);
			DbScreen.DxDraw1.Objects.Clear();
			// Each test opens it on the settings at hand, which never shows the load-failure box.
			Assert.Empty(Boxes.Close(Open));
		}

		/// <summary>
		/// Show opens the dialog without blocking, and DoEvents handles the messages that queues
		/// before the test reads the controls.
		/// </summary>
		void Open()
		{
			dialog = new FrmDisplayDefaults();
			dialog.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			dialog.Dispose();
		}

		T Get<T>(string name)
		{
			// GetField gives null for a name that is not a private instance field, so a misspelt
			// control name fails here with a NullReferenceException.
			return (T)typeof(FrmDisplayDefaults).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
		}

		/// <summary>Clicks a button, on its tab page brought to the front.</summary>
		void Click(string name)
		{
			Button button = Get<Button>(name);
			// PerformClick does nothing for a button that cannot be selected, and a button on a
			// hidden tab page is not visible, so the enclosing page is brought to the front first.
			Control page = button.Parent;
			while (page != null && !(page is TabPage))
				page = page.Parent;
			if (page != null)
				Get<TabControl>("tabControl1").SelectedTab = (TabPage)page;
			button.PerformClick();
		}

		/// <summary>Sets a control as a user would, a text box by typing and leaving it.</summary>
		void Set(string name, object value)
		{
			Control c = Get<Control>(name);
			// A ComboBox raises SelectedIndexChanged only when the index really changes, so
			// callers set a different value before the one they check.
			if (c is ComboBox)
				((ComboBox)c).SelectedIndex = (int)value;
			else if (c is NumericUpDown)
				((NumericUpDown)c).Value = (int)value;
			else if (c is CheckBox)
				((CheckBox)c).Checked = (bool)value;
			else
			{
				// The text alone is not taken as entered; the protected OnLeave is invoked
				// afterwards to raise Leave, as moving out of the box would.
				c.Text = (string)value;
				typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
			}
		}

		/// <summary>Whether the screen was drawn since it was last blanked.</summary>
		static bool Redrawn()
		{
			// The pixel is read before the image is painted magenta, so the result describes the
			// last draw and the next call sees only later drawing; magenta must differ from the
			// background colour for the check to mean anything.
			bool drawn = DbScreen.DxDraw1.Image.GetPixel(0, 0).ToArgb() == DbScreen.BackgroundColor.ToArgb();
			using (Graphics g = Graphics.FromImage(DbScreen.DxDraw1.Image))
				g.Clear(Color.Magenta);
			return drawn;
		}

		[Fact]
		public void OpeningShowsEverySetting()
		{
			// The constructor's dialog is closed so that the settings below are in place before a
			// new dialog reads them.
			dialog.Close();
			DbScreen.ShowWaterSurface = 2;
			DbScreen.jointAperture = 14;
			DbScreen.DisplayStaticLabel = "Static";
			DbScreen.LabelFatigue = true;
			DbScreen.DisplayCurrentDirectionSize = 33;
			DbScreen.HighlightedColor = Color.Orange;
			DbScreen.DisplayBoundaryReactions = new com.solvetix.Objects.Bool6D(false, true, false, false, false, true);
			DrNodalForce.LOADDIM = 42;
			// SI Units is UnitSystem.Names[0], so the unit box is expected at index 0.
			GS.ProjProp.Put(CapPropList.UNIT_SYSTEM, "SI Units");
			Assert.Empty(Boxes.Close(Open));

			Assert.Equal(2, Get<ComboBox>("cmbWaterSurface").SelectedIndex);
			Assert.Equal(14, Get<NumericUpDown>("nudNodeSensitivity").Value);
			Assert.Equal(42, Get<NumericUpDown>("nudNFSize").Value);
			Assert.Equal("Static", Get<TextBox>("txtStaticTitle").Text);
			// The current pointer size is shown as text, so the number 33 appears as "33".
			Assert.Equal("33", Get<TextBox>("txtCurrentPointerSize").Text);
			Assert.True(Get<CheckBox>("chkFatigueLabel").Checked);
			Assert.Equal(Color.Orange, Get<Button>("btnColorHighlighted").BackColor);
			// The six boxes follow the Bool6D order Fx, Fy, Fz, Mx, My, Mz, so false, true, false,
			// false, false, true checks only Fy and Mz.
			Assert.Equal(new[] { false, true, false, false, false, true },
				new[] { "Fx", "Fy", "Fz", "Mx", "My", "Mz" }.Select(f => Get<CheckBox>("chkBc" + f).Checked));
			Assert.Equal(DbGenericMember.DisplayMembers, Get<ComboBox>("cmbMember").Items.Cast<string>());
			Assert.Equal(DbGenericMember.DisplayIdMember, Get<ComboBox>("cmbMemberID").Items.Cast<string>());
			Assert.Equal(UnitSystem.Names, Get<ComboBox>("cmbUnitSystem").Items.Cast<string>());
			Assert.Equal(0, Get<ComboBox>("cmbUnitSystem").SelectedIndex);

			// A setting outside its control's range shows the box.
			dialog.Close();
			// 25 lies outside the node sensitivity box's range, so opening shows a box with OK;
			// the value goes back to 10 because every later constructor expects no box.
			DbScreen.jointAperture = 25;
			Assert.Contains("OK", Boxes.Close(Open));
			DbScreen.jointAperture = 10;
		}

		[Fact]
		public void EachControlWritesItsSettingAndRedraws()
		{
			// cmbMember writes two settings. Reading them as ShowMember times 10 plus the
			// eccentricity flag lets one value check both: index 4 is expected to give 41, meaning
			// ShowMember 4 with eccentricities on.
			Func<int> ecc = () => DbScreen.ShowMemberEccentricities ? 1 : 0;
			// Each entry holds a control name, a first value, the value checked, a reader for the
			// setting, and whether the change should redraw; the two sensitivities and the current
			// pointer size are not expected to redraw.
			var controls = new[]
			{
				Tuple.Create("cmbEndReleaseDisplay", (object)1, (object)2, (Func<object>)(() => DbScreen.EndReleaseDrawCode), true),
				Tuple.Create("nudEndReleaseDisplaySize", (object)3, (object)7, (Func<object>)(() => DbScreen.EndReleaseDrawSize), true),
				Tuple.Create("nudNodeSensitivity", (object)11, (object)15, (Func<object>)(() => DbScreen.JointAperture), false),
				Tuple.Create("nudMemberSensitivity", (object)3, (object)4, (Func<object>)(() => DbScreen.MemberAperture), false),
				Tuple.Create("nudNodeSize", (object)11, (object)12, (Func<object>)(() => DbScreen.NodeDisplaySize), true),
				Tuple.Create("nudNFSize", (object)20, (object)30, (Func<object>)(() => DrNodalForce.LOADDIM), true),
				Tuple.Create("cmbApplicable", (object)1, (object)2, (Func<object>)(() => DbScreen.ShowOnlySelectedObjectId), true),
				Tuple.Create("cmbNodeID", (object)1, (object)3, (Func<object>)(() => DbScreen.ShowNodeId), true),
				Tuple.Create("cmbMemberID", (object)1, (object)5, (Func<object>)(() => DbScreen.ShowMemberId), true),
				Tuple.Create("cmbNodalLoadID", (object)1, (object)7, (Func<object>)(() => DbScreen.ShowNodalLoadId), true),
				Tuple.Create("cmbTextSize", (object)1, (object)2, (Func<object>)(() => DbScreen.DisplayTextSize), true),
				Tuple.Create("cmbWaterSurface", (object)1, (object)0, (Func<object>)(() => DbScreen.ShowWaterSurface), true),
				Tuple.Create("cmbMudline", (object)1, (object)2, (Func<object>)(() => DbScreen.ShowMudline), true),
				Tuple.Create("cmbNodalLoad", (object)1, (object)2, (Func<object>)(() => DbScreen.ShowLoad), true),
				Tuple.Create("cmbMember", (object)1, (object)4, (Func<object>)(() => DbScreen.ShowMember * 10 + ecc()), true),
				Tuple.Create("cmbNode", (object)1, (object)0, (Func<object>)(() => DbScreen.ShowNode), true),
				Tuple.Create("cmbPlotMode", (object)1, (object)3, (Func<object>)(() => DbScreen.PlotMode), true),
				Tuple.Create("cmbColorsGradient", (object)0, (object)1, (Func<object>)(() => DbScreen.ColorsGraident), true),
				Tuple.Create("chkMaxIRLabel", (object)false, (object)true, (Func<object>)(() => DbScreen.LabelMaxIR), true),
				Tuple.Create("chkInelasticLabel", (object)false, (object)true, (Func<object>)(() => DbScreen.LabelInelastic), true),
				Tuple.Create("chkFatigueLabel", (object)true, (object)false, (Func<object>)(() => DbScreen.LabelFatigue), true),
				Tuple.Create("txtStaticTitle", (object)"a", (object)"Static", (Func<object>)(() => DbScreen.DisplayStaticLabel), true),
				Tuple.Create("txtTimeTitle", (object)"a", (object)"Time", (Func<object>)(() => DbScreen.DisplayDynamicTimeLabel), true),
				Tuple.Create("txtLodStepTitle", (object)"a", (object)"Step", (Func<object>)(() => DbScreen.DisplayDynamicLsLabel), true),
				Tuple.Create("txtCurrentPointerSize", (object)"1", (object)"25", (Func<object>)(() => DbScreen.DisplayCurrentDirectionSize), false),
			};
			foreach (var c in controls)
			{
				// Setting the first value and then the checked one makes the second a real change.
				// The Redrawn call between them blanks the screen, so the check afterwards sees
				// only the second change's drawing.
				Set(c.Item1, c.Item2);
				Redrawn();
				Set(c.Item1, c.Item3);
				// The typed "25" is expected to be stored as the int 25. Equals on boxed values
				// also compares types, so a setting of another numeric type would fail even with
				// the same value.
				object expected = c.Item1 == "cmbMember" ? 41 : c.Item1 == "txtCurrentPointerSize" ? 25 : c.Item3;
				Assert.True(expected.Equals(c.Item4()), c.Item1);
				Assert.True(c.Item5 == Redrawn(), c.Item1 + " redraws");
			}

			// Selecting 1 and then 0 makes the second selection a change; choosing SI Units must
			// reach both the project property and DbScreen.Unit.
			Set("cmbUnitSystem", 1);
			Set("cmbUnitSystem", 0);
			Assert.Equal("SI Units", GS.GetString(CapPropList.UNIT_SYSTEM));
			Assert.Equal(0, DbScreen.Unit.Current);

			// A dummy entry goes into EndFigures so the test can see that changing the boundary
			// condition display empties it.
			DrNode.EndFigures["node 1"] = new object();
			Set("cmbBoundaryCond", 1);
			Set("cmbBoundaryCond", 3);
			Assert.Equal(3, DbScreen.ShowBoundaryCondition);
			Assert.Empty(DrNode.EndFigures);
			Assert.True(Redrawn());
		}

		[Fact]
		public void ColourButtonsAndPresets()
		{
			// Known colours are set and the dialog is reopened, so the buttons start from them.
			DbScreen.BackgroundColor = Color.White;
			DbScreen.DefaultColor = Color.Black;
			DbScreen.QuerySelectColor = Color.Red;
			DbScreen.HighlightedColor = Color.Lime;
			dialog.Close();
			Open();

			// Picks the first coloured swatch of the colour dialog that is not this one's colour, and presses OK.
			Color current = Color.Empty;
			// The ColorDialog's swatch panel is found by its internal type name, and each swatch's
			// colour is read from its InternalColor property; both are WinForms internals. A
			// saturation above 0 skips greys, black and white.
			Action<Form> pick = form =>
			{
				Control swatch = form.Controls.Cast<Control>().First(c => c.GetType().Name == "BaseColorControl").Controls.Cast<Control>()
					.First(c => { Color color = (Color)c.GetType().GetProperty("InternalColor").GetValue(c); return color.ToArgb() != current.ToArgb() && color.GetSaturation() > 0; });
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(swatch, new object[] { EventArgs.Empty });
				form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
			};
			var buttons = new[]
			{
				Tuple.Create("btnColorBackground", (Func<Color>)(() => DbScreen.BackgroundColor)),
				Tuple.Create("btnColorDefault", (Func<Color>)(() => DbScreen.DefaultColor)),
				Tuple.Create("btnColorSelected", (Func<Color>)(() => DbScreen.QuerySelectColor)),
				Tuple.Create("btnColorHighlighted", (Func<Color>)(() => DbScreen.HighlightedColor)),
			};
			foreach (var b in buttons)
			{
				// current feeds pick, so the chosen swatch always differs from the colour before
				// and the change asserted below is certain.
				Color before = current = b.Item2();
				Redrawn();
				// "Color" is the colour dialog's default title, so this shows that clicking the
				// button opened it.
				Assert.Contains("Color", Boxes.Answer(() => Click(b.Item1), pick));
				Assert.NotEqual(before.ToArgb(), b.Item2().ToArgb());
				Assert.Equal(Get<Button>(b.Item1).BackColor, b.Item2());
				Assert.True(Redrawn());
			}
			// Cancel keeps the colour.
			Color kept = DbScreen.BackgroundColor;
			Boxes.Close(() => Click("btnColorBackground"));
			Assert.Equal(kept, DbScreen.BackgroundColor);

			// Preset 2 is expected to set black, yellow, red and cyan for the background, default,
			// selected and highlighted colours.
			Set("cmbColor", 2);
			Assert.Equal(new[] { Color.Black, Color.Yellow, Color.Red, Color.Cyan },
				new[] { DbScreen.BackgroundColor, DbScreen.DefaultColor, DbScreen.QuerySelectColor, DbScreen.HighlightedColor });
			Assert.True(Redrawn());
			// Preset 0 gives back the four colours that the test set at its start.
			Set("cmbColor", 0);
			Assert.Equal(new[] { Color.White, Color.Black, Color.Red, Color.Lime },
				new[] { DbScreen.BackgroundColor, DbScreen.DefaultColor, DbScreen.QuerySelectColor, DbScreen.HighlightedColor });
		}

		[Fact]
		public void ReactionBoxesAndButtonsStoreTheReactionsShown()
		{
			// Reads null when no reactions are stored, so the test can tell "none" apart from six
			// false entries.
			Func<bool[]> shown = () => DbScreen.DisplayBoundaryReactions == null ? null : DbScreen.DisplayBoundaryReactions.Data;
			// Unchecking all is expected to store null rather than six false values.
			Click("btnBcUncheckAll");
			Assert.Null(shown());
			// My is the fifth of Fx, Fy, Fz, Mx, My, Mz, so only index 4 is true.
			Set("chkBcMy", true);
			Assert.Equal(new[] { false, false, false, false, true, false }, shown());
			Click("btnBcCheckAll");
			Assert.Equal(Enumerable.Repeat(true, 6), shown());
			Click("btnBcCheck3Fs");
			Assert.Equal(new[] { true, true, true, false, false, false }, shown());
			// A second click gives the same result, so the button sets the three forces instead of
			// toggling them.
			Click("btnBcCheck3Fs");
			Assert.Equal(new[] { true, true, true, false, false, false }, shown());
			// Check3Ms clears the forces as it checks the moments.
			Click("btnBcCheck3Ms");
			Assert.Equal(new[] { false, false, false, true, true, true }, shown());
			// The screen is blanked so the next Redrawn shows that unchecking all drew it.
			Redrawn();
			Click("btnBcUncheckAll");
			Assert.Null(shown());
			Assert.True(Redrawn());
		}

		[Fact]
		public void CloseClosesIt()
		{
			Click("btnClose");
			// DoEvents handles any messages the click left queued before IsDisposed is read.
			Application.DoEvents();
			Assert.True(dialog.IsDisposed);
		}
	}
}
