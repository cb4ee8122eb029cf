/*
 * Reports what percentage of a tag's recorded time its values spend in five bands bounded by four
 * limits. SetCOTag and SetLimits store the tag, time unit and limits, then call CalcSatDim, which
 * fills the five gradient panels. Clicking a limit link opens a numberInput dialog and writes the
 * entered value into the link text before all four links are reread and validated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
	public partial class OutputAnalysis_FCE : System.Windows.Forms.UserControl
	{
		public enum TimeUnits { Miliseconds, Seconds, Minutes, Hours};
		/// <summary>
		/// SetLimits only accepts these in the order LSL &lt; LDL &lt; UDL &lt; USL; they start at
		/// 5, 15, 85 and 95, matching the link texts.
		/// </summary>
		private float _myLSL;//Lower Saturation Limit
		private float _myUSL;
		private float _myLDL;//Lower Dimensional Limit
		private float _myUDL;
		private TimeUnits _timeUnit = TimeUnits.Seconds;
		private DataTag _myCOTag;
		public OutputAnalysis_FCE()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Create the Saturation/Dimension limits (control limits)
			_myLSL = 5f; _myUSL = 95f;
			_myLDL = 15f; _myUDL = 85f;
			// Each link is moved to sit right after the end of its auto-sized label.
			lnk_LDL.Left = lbl_LDR.Left + lbl_LDR.Width;
			lnk_UDL.Left = lbl_UDR.Left + lbl_UDR.Width;
			lnk_USL.Left = lbl_USR.Left + lbl_USR.Width;
			lnk_LSL.Left = lbl_LSR.Left + lbl_LSR.Width;
		}

		public void SetLimits(float LowerSaturationLimit, float LowerDimensionalLimit, float UpperSaturationLimit, float UpperDimensionalLimit)
		{
			// All three comparisons are strict, so equal limits such as 15 and 15 are refused and
			// the stored limits stay as they were.
			if (LowerSaturationLimit < LowerDimensionalLimit && LowerDimensionalLimit < UpperDimensionalLimit && UpperDimensionalLimit < UpperSaturationLimit)
			{
				_myLSL = LowerSaturationLimit; _myUSL = UpperSaturationLimit;
				_myLDL = LowerDimensionalLimit; _myUDL = UpperDimensionalLimit;
				bool ok = CalcSatDim();
			}
			else
				MessageBox.Show("Please check your Saturation and Dimension Limits.", "Invalid Saturation/Dimension Limits");
			return;
		}
		public void SetCOTag(DataTag tagCO, string strTimeUnits)
		{
			_myCOTag = tagCO;
			// A string other than these four leaves the previous unit in place.
			switch (strTimeUnits)
			{
				case "ms":
					_timeUnit = TimeUnits.Miliseconds;
					break;
				case "secs":
					_timeUnit = TimeUnits.Seconds;
					break;
				case "mins":
					_timeUnit = TimeUnits.Minutes;
					break;
				case "hrs":
					_timeUnit = TimeUnits.Hours;
					break;
			}
			bool ok = CalcSatDim();
		}
		private bool CalcSatDim()
		{
			if (_myCOTag == null)
				return false;
			float fUSV = 0, fLSV = 0, fUDV = 0, fLDV = 0, fNormal = 0, timeInterval = 1;
			float diffInterval = 0, diffSum = 0;
			if (_timeUnit == TimeUnits.Miliseconds)
				timeInterval /= 1000.0f;
			else if (_timeUnit == TimeUnits.Minutes)
				timeInterval *= 60f;
			else if (_timeUnit == TimeUnits.Hours)
				timeInterval *= 3600f;

			for (int i = 1; i < _myCOTag.nPoints; i++)
			{
				// Each sample is weighted by the time since the one before it, so the first sample
				// only sets a start time: stamps 0, 1 and 3 s with values 50, 96, 50 give 33.3%
				// above USL and 66.7% normal.
				diffInterval = (float)(_myCOTag.TimeStamp[i].ToOADate() - _myCOTag.TimeStamp[i - 1].ToOADate()) / timeInterval;
				diffSum += diffInterval;
				// In this order a value equal to a limit falls inward: with the default limits, 95
				// counts as upper dimensional and 15 as normal.
				if ((float)_myCOTag.data[i] > _myUSL)
					fUSV += diffInterval;
				else if ((float)_myCOTag.data[i] > _myUDL)
					fUDV += diffInterval;
				else if ((float)_myCOTag.data[i] < _myLSL)
					fLSV += diffInterval;
				else if ((float)_myCOTag.data[i] < _myLDL)
					fLDV += diffInterval;
				else
					fNormal += diffInterval;
			}
			// The sum is zero with fewer than two points or identical time stamps, and then every
			// panel shows 0.
			if (diffSum != 0)
			{
				gtxt_USV.SetValue = fUSV / diffSum * 100;
				gtxt_LSV.SetValue = fLSV / diffSum * 100;
				gtxt_UDV.SetValue = fUDV / diffSum * 100;
				gtxt_LDV.SetValue = fLDV / diffSum * 100;
				gtxt_Normal.SetValue = fNormal / diffSum * 100;
			}
			else
			{
				gtxt_USV.SetValue = 0;
				gtxt_LSV.SetValue = 0;
				gtxt_UDV.SetValue = 0;
				gtxt_LDV.SetValue = 0;
				gtxt_Normal.SetValue = 0;
			}
			return true;
		}

		private void ChangeLimits(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel obj = (LinkLabel)sender; 
			numberInput myNumberInput = new JalsaLia.numberInput(obj.Name,ReturnLinkLabelValue(obj.Text));
			myNumberInput.ShowDialog();
			string oldText = obj.Text;
			obj.Text = SetLinkLabelValue(obj.Text,myNumberInput.ReturnedValue);
			float lsl = ReturnLinkLabelValue(lnk_LSL.Text), ldl = ReturnLinkLabelValue(lnk_LDL.Text), usl = ReturnLinkLabelValue(lnk_USL.Text), udl = ReturnLinkLabelValue(lnk_UDL.Text);
			SetLimits(lsl,ldl,usl,udl);
			// SetLimits leaves the fields unchanged when it rejects the set, so a mismatch here
			// puts the old link text back.
			if (_myLSL != lsl || _myLDL != ldl || _myUSL != usl || _myUDL != udl)
				obj.Text = oldText;
		}
		/// <summary>
		/// Drops the two-character prefix and the closing parenthesis, so "(&lt;15)" gives 15.
		/// </summary>
		private float ReturnLinkLabelValue(string myText)
		{
			return Convert.ToSingle(myText.Substring(2,myText.Length - 3));
		}
		private string SetLinkLabelValue(string oldValue,float myValue)
		{
			return oldValue.Remove(2,oldValue.Length - 3).Insert(2,myValue.ToString());
		}
	}
}
