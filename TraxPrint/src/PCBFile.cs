using System;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace TraxPrint
{
	/// <summary>
	/// Protel Autotrax/Easytrax ASCII Board File
	/// </summary>
	/// <remarks>
	/// This class reads the records of a board file into
	/// the PCB Elements and finds the extent of the board
	/// and the layers that hold elements.
	/// </remarks>
	public class PCBFile
	{
		/// <summary>
		/// The Elements of the board
		/// </summary>
		public PCBList elements;

		/// <summary>
		/// The highest X,Y of the board in inches
		/// </summary>
		/// <remarks>
		/// The elements flip their y axis (and their x axis from
		/// the bottom) with this size.
		/// </remarks>
		public SizeF boardSize;

		/// <summary>
		/// The lowest X,Y of the board in inches
		/// </summary>
		public PointF lowCorner;

		/// <summary>
		/// The layers that hold elements, indexed by PCBLayers value
		/// </summary>
		public bool[] activeLayers;

		/// <summary>
		/// Constructor that reads a board file
		/// </summary>
		/// <remarks>
		/// A file that is not a board file, or that can't be read,
		/// throws an exception with the message for the user.
		/// </remarks>
		/// <param name="fileName">The Autotrax or Easytrax ASCII file</param>
		public PCBFile(string fileName)
		{
			string[] lines = File.ReadAllLines(fileName);
			// An empty file, or one whose first line isn't "PCB FILE", is rejected before any
			// state is set.
			if (lines.Length == 0 || !lines[0].StartsWith("PCB FILE"))
			{
				throw new InvalidDataException(fileName + " 不是 Protel PCB 文件");
			}

			elements = new PCBList();
			activeLayers = new bool[14];
			// Starting at the float extremes lets the first point set both corners. A file with no
			// elements leaves them at these extremes.
			lowCorner = new PointF(float.MaxValue, float.MaxValue);
			boardSize = new SizeF(float.MinValue, float.MinValue);

			int i = 1;
			// Reading stops at ENDPCB or at the end of the lines, so a missing ENDPCB is accepted.
			while (i < lines.Length && lines[i].Trim() != "ENDPCB")
			{
				string keyword = lines[i++].Trim();
				if (keyword == "COMP")
				{
					//designator, pattern, comment, two text positions, placement
					i += 6;
					continue;
				}
				// Only two-letter keywords starting with F or C begin an element record. Other
				// lines are skipped one at a time.
				if (keyword.Length != 2 || (keyword[0] != 'F' && keyword[0] != 'C'))
				{
					continue;
				}

				// A missing numbers line throws IndexOutOfRangeException, and a non-numeric field
				// throws FormatException. The invariant culture keeps the decimal point
				// independent of the locale.
				string[] fields = lines[i++].Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
				float[] elementData = new float[fields.Length];
				for (int j = 0; j < fields.Length; j++)
				{
					elementData[j] = float.Parse(fields[j], CultureInfo.InvariantCulture);
				}

				//tracks, arcs, fills and strings lie under the pads and vias
				PCBElements element;
				switch (keyword[1])
				{
					case 'T':
						element = new PCBTrack(elementData);
						addPoint(elementData[2], elementData[3]);
						elements.AddFront(element);
						break;
					case 'A':
						element = new PCBArc(elementData);
						elements.AddFront(element);
						break;
					case 'F':
						element = new PCBFill(elementData);
						addPoint(elementData[2], elementData[3]);
						elements.AddFront(element);
						break;
					case 'P':
						//the line after the numbers holds the pad's name
						i++;
						element = new PCBPad(elementData);
						// Added at the back, pads and vias are drawn after everything added at the
						// front, so they paint on top.
						elements.AddBack(element);
						break;
					case 'V':
						element = new PCBVia(elementData);
						elements.AddBack(element);
						break;
					case 'S':
						element = new PCBText(elementData, lines[i++]);
						elements.AddFront(element);
						break;
					default:
						// An unknown second letter has already consumed its numbers line, yet adds
						// no element, extent or layer.
						continue;
				}
				addPoint(elementData[0], elementData[1]);
				// activeLayers has 14 entries, so a layer outside 0 to 13 (file layer 0 gives -1)
				// throws here.
				activeLayers[(int) element.Layer] = true;
			}
		}

		/// <summary>
		/// Widen the extent of the board to a point in mils
		/// </summary>
		private void addPoint(float x, float y)
		{
			// Mils to inches: 2500 becomes 2.5.
			lowCorner.X = Math.Min(lowCorner.X, x / 1000);
			lowCorner.Y = Math.Min(lowCorner.Y, y / 1000);
			boardSize.Width = Math.Max(boardSize.Width, x / 1000);
			boardSize.Height = Math.Max(boardSize.Height, y / 1000);
		}
	}
}
