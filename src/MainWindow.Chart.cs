/*
 * Plots live device samples on a ZedGraph chart, exports the plotted values to a CSV file and
 * saves the chart as an image with an optional note. Curves are created by GraphAddLine and found
 * again only by their string Tag, so samples that arrive before a "Data" curve exists are not
 * plotted as current or pressure. Both sample handlers move themselves onto the UI thread, append
 * one point per sample at the next x index, and feed each byte to a small detector whose progress
 * lives in a field between calls. The context-menu hook sends "save as" to MenuClick_SaveAs and,
 * for some user levels, adds the CSV export.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iPressNG16.core.Communication;
using iPressNG16.core.DeviceModel;
using MahApps.Metro.Controls;
using ZedGraph;
using Application = System.Windows.Application;
using Point = System.Drawing.Point;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

namespace iPressNG2016.Desktop
{
	public partial class MainWindow : MetroWindow
	{
		#region Graphen für die Anzeige der Kraftkurve

		#region Add sample data

		/// <summary>
		/// Handles one 16-bit Bluetooth sample. The x value is the data curve's point count, so x
		/// is the sample index. Current samples are divided by 1000 (2500 plots as 2.5), P20
		/// pressure by 10 and P750 pressure is plotted as it comes.
		/// </summary>
		private void AddSampleData_Bluetooth(NG2016DataBlock kindOfData, ushort data)
		{
			// Off the UI thread, the method calls itself again through a blocking
			// Dispatcher.Invoke and returns, so every curve and control access below runs on the
			// dispatcher thread.
			if (Dispatcher.Thread.Equals( Thread.CurrentThread) == false)
			{
				Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,new System.Action<NG2016DataBlock,ushort>(AddSampleData_Bluetooth) ,kindOfData, data);
				return;
			}

			// Each lookup yields null when no curve carries that tag, and later steps use ?. for
			// the optional curves. The (string) cast throws for a curve whose Tag is a non-string
			// object.
			CurveItem dataCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "Data");
			CurveItem borderLowerCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "BorderLower");
			CurveItem borderUpperCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "BorderUpper");
			CurveItem borderFuseCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "BorderFuse");
			CurveItem stepHeightCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "StepHeight");
			CurveItem stepCountCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "StepCount");

			switch (kindOfData)
			{
				case NG2016DataBlock.SampleI10:
				case NG2016DataBlock.SampleI50:
					if (dataCurve != null)
					{
						// Adding at x = Count makes Count one larger, so the border points use
						// Count - 1 to land on the same x. For example, the first sample goes to x
						// 0, Count becomes 1, and the borders are also added at x 0.
						dataCurve.AddPoint(dataCurve.Points.Count, data / 1000f);
						borderLowerCurve?.AddPoint(dataCurve.Points.Count - 1, _viewmodel.DeviceModel.iPressData.UserProfileParameter.CurrentBorderLower / 1000f);
						borderUpperCurve?.AddPoint(dataCurve.Points.Count - 1, _viewmodel.DeviceModel.iPressData.UserProfileParameter.CurrentBorderUpper / 1000f);
						borderFuseCurve?.AddPoint(dataCurve.Points.Count - 1, _viewmodel.DeviceModel.iPressData.UserProfileParameter.CurrentFuse / 1000f);

						// The byte cast keeps the low byte (0x01CC gives 0xCC). Passing Count == 1
						// restarts the detector at the start of a new trace. When the detector
						// fires, both border curves are rebuilt as a flat line at this sample's
						// value across every x plotted so far.
						if (CheckSequenceForCurrentBorder((byte)data, dataCurve.Points.Count == 1))
						{
							borderUpperCurve?.Clear();
							borderLowerCurve?.Clear();
							for (int i = 0; i < dataCurve.Points.Count; i++)
							{
								borderLowerCurve?.AddPoint(i, data / 1000f);
								borderUpperCurve?.AddPoint(i, data / 1000f);
							}
							graph.AxisChange();
							graph.Refresh();
						}

					}
					break;

				case NG2016DataBlock.SampleP20:
				case NG2016DataBlock.SampleP750:
					// Pressure is plotted only for a tool with a pressure sensor.
					if (dataCurve != null && _viewmodel.SampleChannelVisibilityPressure == System.Windows.Visibility.Visible)
					{
						// Example: a P20 value of 153 plots as 15.3, and a P750 value of 153 plots
						// as 153. The runback level is 0 for P750.
						float p = (kindOfData == NG2016DataBlock.SampleP750) ? data : data / 10f;
						float pressureBorderLower = _viewmodel.DeviceModel.iPressData.UserProfileParameter.PressureBorderLower;
						float pressureBorderUpper = _viewmodel.DeviceModel.iPressData.UserProfileParameter.PressureBorderUpper;
						float minp = _viewmodel.DeviceModel.iPressData.UserProfileParameter.MinPressure;
						float runback = (kindOfData == NG2016DataBlock.SampleP750) ? 0f : data / 10f;

						//conversion to PSI
						if ((NG2016ViewModel.PressureUnits)Properties.GlobalSettings.Default.Pressure_Unit == NG2016ViewModel.PressureUnits.PSI)
						{
							// The sample, the borders and the minimum pressure are all converted,
							// so every line drawn from this sample is in the same unit.
							p = DeviceModelNG2016.PressureBarToPSI(p);
							pressureBorderLower = DeviceModelNG2016.PressureBarToPSI(pressureBorderLower);
							pressureBorderUpper = DeviceModelNG2016.PressureBarToPSI(pressureBorderUpper);
							minp = DeviceModelNG2016.PressureBarToPSI(minp);
							runback = DeviceModelNG2016.PressureBarToPSI(runback);
						}

						dataCurve.AddPoint(dataCurve.Points.Count, p);
						borderLowerCurve?.AddPoint(dataCurve.Points.Count - 1, pressureBorderLower);
						borderUpperCurve?.AddPoint(dataCurve.Points.Count - 1, pressureBorderUpper);
						borderFuseCurve?.AddPoint(dataCurve.Points.Count - 1, minp);

						// Only P20 samples are fed to the runback detector. Each mark creates a
						// new curve, so several runback marks can exist on one chart.
						if (kindOfData == NG2016DataBlock.SampleP20 && CheckSequenceForRunbackMark((byte)data, dataCurve.Points.Count == 1))
						{
							// Each detected marker adds another curve with the same tag. The
							// lookup below takes the last one, the curve just added for this mark.
							GraphAddLine((string)Application.Current.FindResource("Waveform_RunbackMark"), System.Drawing.Color.DarkOrange, "RunbackMark");
							CurveItem runbackMarkCurve = graph.GraphPane.CurveList.LastOrDefault(item => (string)item.Tag == "RunbackMark");
							if (runbackMarkCurve != null)
							{
								for (int i = 0; i < 4; i++)
								{
									// The detector fires on the fourth byte of the mark. This
									// drops the four points just added for those bytes, so they
									// are not plotted as pressure.
									dataCurve.RemovePoint(dataCurve.Points.Count - 1);
								}
								for (int i = 0; i < dataCurve.Points.Count; i++)
								{
									// The new curve gets one point per remaining data point, at
									// the last sample's value divided by 10. This draws a
									// horizontal line across the whole trace.
									runbackMarkCurve.AddPoint(runbackMarkCurve.Points.Count, runback);
								}

								graph.AxisChange();
								graph.Refresh();
							}

						}
					}

					break;

				case NG2016DataBlock.SampleStepHeight:
					// The low byte is the step height and the high byte is the step count. For
					// example, 0x0305 gives height 5 and count 3.
					float stepheight = (byte)(data & 0xff);
					int stepcount = (byte)(data >> 8 & 0xff);

					//conversion to PSI
					if ((NG2016ViewModel.PressureUnits)Properties.GlobalSettings.Default.Pressure_Unit == NG2016ViewModel.PressureUnits.PSI)
					{
						stepheight = DeviceModelNG2016.PressureBarToPSI(stepheight);
					}

					// These curves use their own point counts as x, not the data curve's. The
					// values are scaled, so height 5 plots as 50 and count 3 as 150.
					stepHeightCurve?.AddPoint(stepHeightCurve.Points.Count, stepheight * 10f);
					stepCountCurve?.AddPoint(stepCountCurve.Points.Count, stepcount * 50);
					break;
			}

			//refresh graph
			if (dataCurve != null && (data == 0 || dataCurve.Points.Count % 25 == 0))
			{
				// The chart is redrawn only on a zero sample or when the data curve reaches a
				// multiple of 25 points (25, 50, …), rather than on every sample.
				graph.AxisChange();
				graph.Refresh();
			}
		}

		/// <summary>
		/// Byte-sample variant of AddSampleData_Bluetooth. The current sample is plotted as it
		/// comes, while its borders are still divided by 1000. P750 is multiplied by 4 (50 plots as
		/// 200), P20 is divided by 10, and the runback level is the raw byte.
		/// </summary>
		void AddSampleData_PGA1(NG2016DataBlock kindOfData, byte data)
		{
			// Same dispatcher hand-off as the Bluetooth handler: it calls itself on the UI thread
			// and returns.
			if (Dispatcher.Thread.Equals(Thread.CurrentThread) == false)
			{
				Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action<NG2016DataBlock, byte>(AddSampleData_PGA1), kindOfData, data);
				return;
			}

			CurveItem dataCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "Data");
			CurveItem borderLowerCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "BorderLower");
			CurveItem borderUpperCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "BorderUpper");
			CurveItem borderFuseCurve = graph.GraphPane.CurveList.FirstOrDefault(item => (string)item.Tag == "BorderFuse");

			switch (kindOfData)
			{
				case NG2016DataBlock.SampleI10:
				case NG2016DataBlock.SampleI50:
					if (dataCurve != null)
					{
						dataCurve.AddPoint(dataCurve.Points.Count, data);
						borderLowerCurve?.AddPoint(dataCurve.Points.Count - 1, _viewmodel.DeviceModel.iPressData.UserProfileParameter.CurrentBorderLower / 1000f);
						borderUpperCurve?.AddPoint(dataCurve.Points.Count - 1, _viewmodel.DeviceModel.iPressData.UserProfileParameter.CurrentBorderUpper / 1000f);
						borderFuseCurve?.AddPoint(dataCurve.Points.Count - 1, _viewmodel.DeviceModel.iPressData.UserProfileParameter.CurrentFuse / 1000f);

						// The sample is already a byte, so the detector sees it unchanged. The
						// flat border line is drawn at the raw byte value.
						if (CheckSequenceForCurrentBorder(data, dataCurve.Points.Count == 1))
						{
							borderUpperCurve?.Clear();
							borderLowerCurve?.Clear();
							for (int i = 0; i < dataCurve.Points.Count; i++)
							{
								borderLowerCurve?.AddPoint(i, data);
								borderUpperCurve?.AddPoint(i, data);
							}

							graph.AxisChange();
							graph.Refresh();
						}

					}
					break;

				case NG2016DataBlock.SampleP20:
				case NG2016DataBlock.SampleP750:
					if (dataCurve != null)
					{
						float p = (kindOfData == NG2016DataBlock.SampleP750) ? data * 4f : data / 10f;
						float pressureBorderLower = _viewmodel.DeviceModel.iPressData.UserProfileParameter.PressureBorderLower;
						float pressureBorderUpper = _viewmodel.DeviceModel.iPressData.UserProfileParameter.PressureBorderUpper;
						float minp = _viewmodel.DeviceModel.iPressData.UserProfileParameter.MinPressure;
						float runback = (kindOfData == NG2016DataBlock.SampleP750) ? 0f : data;

						//conversion to PSI
						if ((NG2016ViewModel.PressureUnits)Properties.GlobalSettings.Default.Pressure_Unit == NG2016ViewModel.PressureUnits.PSI)
						{
							p = DeviceModelNG2016.PressureBarToPSI(p);
							pressureBorderLower = DeviceModelNG2016.PressureBarToPSI(pressureBorderLower);
							pressureBorderUpper = DeviceModelNG2016.PressureBarToPSI(pressureBorderUpper);
							minp = DeviceModelNG2016.PressureBarToPSI(minp);
							runback = DeviceModelNG2016.PressureBarToPSI(runback);
						}

						dataCurve.AddPoint(dataCurve.Points.Count, p);
						borderLowerCurve?.AddPoint(dataCurve.Points.Count - 1, pressureBorderLower);
						borderUpperCurve?.AddPoint(dataCurve.Points.Count - 1, pressureBorderUpper);
						borderFuseCurve?.AddPoint(dataCurve.Points.Count - 1, minp);

						// The same runback handling as the Bluetooth path: four marker points are
						// removed and a new flat curve is drawn at the runback level.
						if (kindOfData == NG2016DataBlock.SampleP20 && CheckSequenceForRunbackMark(data, dataCurve.Points.Count == 1))
						{
							GraphAddLine((string)Application.Current.FindResource("Waveform_RunbackMark"), System.Drawing.Color.DarkOrange, "RunbackMark");
							CurveItem runbackMarkCurve = graph.GraphPane.CurveList.LastOrDefault(item => (string)item.Tag == "RunbackMark");
							if (runbackMarkCurve != null)
							{
								for (int i = 0; i < 4; i++)
								{
									dataCurve.RemovePoint(dataCurve.Points.Count - 1);
								}
								for (int i = 0; i < dataCurve.Points.Count; i++)
								{
									runbackMarkCurve.AddPoint(runbackMarkCurve.Points.Count, runback);
								}

								graph.AxisChange();
								graph.Refresh();
							}
						}
					}
					break;
			}

			//refresh graph
			if (dataCurve != null && (data == 0 || dataCurve.Points.Count % 25 == 0))
			{
				graph.AxisChange();
				graph.Refresh();
			}
		}

		// Returns true, if data start a runback sequence : 0xCC 0x1A 0xEE 0xYY
		private bool CheckSequenceForRunbackMark(byte data, bool reset)
		{
			bool status = false;

			// Progress is kept in _indexForRunbackMarkPga1 between calls. When reset is true, the
			// index goes back to 0 and the current byte is then checked as a possible first byte.
			if (reset)
				_indexForRunbackMarkPga1 = 0;

			// Trace: CC sets 1, 1A sets 2, EE sets 3, and then any byte returns true and resets to
			// 0. On a mismatch the index goes back to 0 without rechecking that byte as a new CC.
			// So CC CC 1A EE does not match, because the second CC only resets the index.
			switch (_indexForRunbackMarkPga1)
			{
				case 0:
					_indexForRunbackMarkPga1 = (byte)((data == 0xCC) ? 1 : 0);
					break;
				case 1:
					_indexForRunbackMarkPga1 = (byte)((data == 0x1A) ? 2 : 0);
					break;
				case 2:
					_indexForRunbackMarkPga1 = (byte)((data == 0xEE) ? 3 : 0);
					break;
				case 3:
					// The fourth byte, whatever its value, completes the match.
					status = true;
					_indexForRunbackMarkPga1 = 0;
					break;
				default:
					break;
			}

			return status;
		}

		// Returns true, if data start a current border sequence : 0xCC 0x1A 0xDD 0xYY
		private bool CheckSequenceForCurrentBorder(byte data, bool reset)
		{
			bool status = false;

			// This detector uses its own field, _indexForCurrentBorderPga1, so it does not share
			// progress with the runback detector even though both begin with CC 1A.
			if (reset)
				_indexForCurrentBorderPga1 = 0;

			switch (_indexForCurrentBorderPga1)
			{
				case 0:
					_indexForCurrentBorderPga1 = (byte)((data == 0xCC) ? 1 : 0);
					break;
				case 1:
					_indexForCurrentBorderPga1 = (byte)((data == 0x1A) ? 2 : 0);
					break;
				case 2:
					_indexForCurrentBorderPga1 = (byte)((data == 0xDD) ? 3 : 0);
					break;
				case 3:
					status = true;
					_indexForCurrentBorderPga1 = 0;
					break;
				default:
					break;
			}

			return status;
		}

		#endregion

		#region Export data to csv

		/// <summary>
		/// Writes a semicolon-separated file. The header holds "Serial Number", the x-axis title
		/// and each curve label. The serial number starts only the first data row; later rows start
		/// with an empty column. Each row then holds the index i and each curve's Y value. X values
		/// are not written. A curve shorter than the longest curve gets -99999 in its missing rows,
		/// so curves of 3 and 1 points give 3 rows, and the second curve shows -99999 in rows 1 and
		/// 2.
		/// </summary>
		protected void ExportDataToTextFile(object sender, EventArgs e)
		{
			if (graph.GraphPane.CurveList.Any())
			{
				var dlg = new SaveFileDialog()
				{
					FileName = DateTime.Now.ToString("yyyyMMdd-HHmmss") + "_export",
					DefaultExt = ".csv",
					Filter = "Csv files (.csv)|*.csv"
				};

				bool? result = dlg.ShowDialog();

				// ShowDialog returns a nullable bool. Only an explicit true (the user confirmed)
				// writes the file.
				if (result != null && (bool)result)
				{
					string filename = dlg.FileName;

					var builder = new StringBuilder();

					string serialString = ((NG2016ViewModel)DataContext).IdString;
					builder.Append("Serial Number;" + graph.GraphPane.XAxis.Title.Text);
					foreach (CurveItem curve in graph.GraphPane.CurveList)
					{
						builder.Append(";" + curve.Label.Text);
					}
					builder.AppendLine();

					builder.Append(serialString);
					// Max cannot fail on an empty sequence here, because Any() was checked above.
					var points = graph.GraphPane.CurveList.Select(c => c.Points.Count).Max();
					for (int i = 0; i < points; i++)
					{
						builder.Append(string.Format(";{0}", i));
						foreach (CurveItem curve in graph.GraphPane.CurveList)
						{
							var datax = curve.Points.Count > i
							? curve.Points[i].Y : -99999;
							// string.Format uses the current culture, so the decimal separator may
							// be a comma.
							builder.Append(string.Format(";{0}", datax));
						}
						builder.AppendLine();
					}

					// Any existing file at that path is replaced.
					File.WriteAllText(filename, builder.ToString());
				}
			}
		}

		#endregion

		#region Save as

		/// <summary>
		/// ZedGraph calls this whenever it builds the chart's context menu. The built-in "save_as"
		/// item is replaced at the same position by a copy with the same name, tag and text, so
		/// clicking it runs MenuClick_SaveAs instead of ZedGraph's own save.
		/// </summary>
		private void graph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt,ZedGraphControl.ContextMenuObjectState objState)
		{
			var menu = (ToolStripMenuItem)menuStrip.Items["save_as"];
			var save = new ToolStripMenuItem()
			{
				Name = menu.Name,
				Tag = menu.Tag,
				Text = menu.Text
			};
			save.Click += MenuClick_SaveAs;
			menuStrip.Items.Insert(menuStrip.Items.IndexOf(menu), save);
			menuStrip.Items.Remove(menu);

			//add new item
			if (_viewmodel.UserLevel == LicenceHelper.Level.LevelAdmin ||
				 _viewmodel.UserLevel == LicenceHelper.Level.LevelProduction ||
				  _viewmodel.UserLevel == LicenceHelper.Level.LevelProductionAdvanced ||
				_viewmodel.UserLevel == LicenceHelper.Level.LevelService)
			{
				// The export entry is added only for the Admin, Production, ProductionAdvanced and
				// Service levels.
				var export = new ToolStripMenuItem()
				{
					Name = "export_data_tag",
					Tag = "export_data_tag",
					Text = "Export Data to File"
				};
				export.Click += ExportDataToTextFile;
				menuStrip.Items.Add(export);
			}
		}

		private int GetTextHeight(string input, System.Drawing.Font font, int width)
		{
			// Measures through a graphics context made from a zero window handle. The width makes
			// the text wrap, and the measured height is truncated to int.
			using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
			{
				return (int)g.MeasureString(input, font, width).Height;
			}
		}

		private System.Drawing.Imaging.ImageFormat GetFileFormat(int filterIndex)
		{
			// The index is the dialog's 1-based FilterIndex, so this order must match the filter
			// string in MenuClick_SaveAs. Any other index falls back to PNG.
			switch (filterIndex)
			{
				case 1:
					return System.Drawing.Imaging.ImageFormat.Png;
				case 2:
					return System.Drawing.Imaging.ImageFormat.Gif;
				case 3:
					return System.Drawing.Imaging.ImageFormat.Jpeg;
				case 4:
					return System.Drawing.Imaging.ImageFormat.Tiff;
				case 5:
					return System.Drawing.Imaging.ImageFormat.Bmp;
				default:
					return System.Drawing.Imaging.ImageFormat.Png;
			}
		}

		/// <summary>
		/// Saves the rendered chart as an image. With an empty note, the chart image is saved as
		/// is. Otherwise the bitmap is made taller by the note's wrapped height plus two margins,
		/// and the note is drawn below the chart. Example: an 800×600 chart with a note 30 px high
		/// gives an 800×670 image, with the text at y 620, 760 px wide.
		/// </summary>
		private void MenuClick_SaveAs(object sender, EventArgs e)
		{
			int margin = 20;
			int fontsize = 10;
			string text = graphNote.Text;

			var dlg = new SaveFileDialog()
			{
				Filter = "PNG Format (*.png)|*.png|Gif Format (*.gif)|*.gif|Jpeg Format (*.jpg)|*.jpg|Tiff Format (*.tif)|*.tif|Bmp Format (*.bmp)|*.bmp",
				AddExtension = true,
				ValidateNames = true,
				OverwritePrompt = true
			};

			if (dlg.ShowDialog() == true)
			{
				using (var bigFont = new System.Drawing.Font("Arial", fontsize))
				{
					using (System.Drawing.Bitmap image = graph.MasterPane.GetImage(graph.MasterPane.IsAntiAlias))
					{
						if (string.IsNullOrWhiteSpace(text))
						{
							image.Save(dlg.FileName, GetFileFormat(dlg.FilterIndex));
						}
						else
						{
							text = "Note: " + text;
							// The note is measured with the same font and width used to draw it,
							// so the added space fits the wrapped text.
							int resultHeigth = GetTextHeight(text, bigFont, image.Width - 2 * margin);
							int newHeigth = image.Height + resultHeigth + (2 * margin);

							using (var final = new System.Drawing.Bitmap(image.Width, newHeigth))
							{
								using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(final))
								{
									// everything else gets drawn on this context..
									graphics.FillRectangle(System.Drawing.Brushes.White, 0, 0, final.Width, final.Height);
									graphics.DrawImage(image, 0, 0);
									graphics.DrawString(text, bigFont, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(margin, image.Height + margin, image.Width - 2 * margin, resultHeigth));
									graphics.Save();
									final.Save(dlg.FileName, GetFileFormat(dlg.FilterIndex));
								}
							}
						}
					}
				}
			}
		}

		#endregion

		private void GraphSetTitle(string title, string xaxis, string yaxis)
		{
			// Sets the axis and chart titles, then redraws.
			graph.GraphPane.XAxis.Title.Text = xaxis;
			graph.GraphPane.YAxis.Title.Text = yaxis;
			graph.GraphPane.Title.Text = title;
			graph.Refresh();
		}

		private void GraphAddLine(string title, System.Drawing.Color color, string tag)
		{
			// Starts empty and without point symbols. The tag is the only way other methods find
			// this curve, and lookups with FirstOrDefault pick the earliest curve with a given
			// tag.
			CurveItem curve = graph.GraphPane.AddCurve(title, new double[] { }, new double[] { }, color, SymbolType.None);
			curve.Tag = tag;
			graph.Refresh();
		}

		/// <summary>
		/// Shows the step-height and step-count curves only for a tool with a pressure sensor and to
		/// an Admin. ("Data" carries the current samples too, so it stays.)
		/// </summary>
		private void ShowSampleChannels()
		{
			// Only visibility changes; points keep being added to hidden curves and are still
			// exported.
			var showSteps = _viewmodel.SampleChannelVisibilityPressureStepheight == System.Windows.Visibility.Visible;
			foreach (CurveItem curve in graph.GraphPane.CurveList)
			{
				if ((string)curve.Tag == "StepHeight" || (string)curve.Tag == "StepCount")
					curve.IsVisible = showSteps;
			}
			graph.Refresh();
		}

		#endregion
	}
}
