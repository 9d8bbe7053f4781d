/*
 * Checks that pads and octagons drawn at 96 pixels an inch cover their centres but not their
 * corners, and that PCBFile reads board.pcb into elements, extent and layers but refuses a file
 * without the board header.
 */
using System.Drawing;
using System.IO;
using TraxPrint;
using Xunit;

public class BoardTests
{
	static bool isBlack(Bitmap bmp, int x, int y)
	{
		return bmp.GetPixel(x, y).ToArgb() == Color.Black.ToArgb();
	}

	[Fact]
	public void OctagonAndRoundRectanglePadsCoverTheirCentreNotTheirCorner()
	{
		//pads of 0.3 x 0.15 inch on the top layer, 96 pixels an inch
		PCBList list = new PCBList();
		list.AddBack(new PCBPad(new float[] {500, 1500, 300, 150, 3, 0, 1, 1}));
		list.AddBack(new PCBPad(new float[] {1500, 1500, 300, 150, 4, 0, 1, 1}));
		Bitmap bmp = new Bitmap(200, 100);
		Graphics g = Graphics.FromImage(bmp);
		g.Clear(Color.White);
		list.Draw(g, new SizeF(2, 2), PCBView.FromTop, PCBOutputMode.Positive, PCBLayers.TopLayer, 1, new PointF(0, 0));

		// A pad at x 500 mils centres at 0.5 × 96 = 48 pixels and is 28.8 wide, so its left edge
		// is near 34 and its centre at 34 + 14; y flips in the 2 inch board to 48, with the top
		// edge near 41.
		foreach (int left in new int[] {34, 130})
		{
			Assert.True(isBlack(bmp, left + 14, 48));
			Assert.False(isBlack(bmp, left, 41));
		}

		g.Clear(Color.White);
		new GraphicsEx.Octagon(g).DrawOctagon(new Pen(Color.Black, 4), 0f, 0, 40, 40);
		// Only the outline is drawn, so the top edge is black and the middle stays white.
		Assert.True(isBlack(bmp, 20, 1));
		Assert.False(isBlack(bmp, 20, 20));

		//an octagon away from the origin stays in its own rectangle
		g.Clear(Color.White);
		new GraphicsEx.Octagon(g).FillOctagon(Brushes.Black, 40f, 40, 40, 40);
		Assert.True(isBlack(bmp, 60, 60));
		Assert.False(isBlack(bmp, 42, 42));
		Assert.False(isBlack(bmp, 20, 20));
	}

	[Fact]
	public void ReaderGivesElementsExtentAndLayers()
	{
		PCBFile board = new PCBFile("board.pcb");
		Assert.Equal(9, board.elements.Count());
		Assert.Equal(new PointF(0.5f, 0.5f), board.lowCorner);
		Assert.Equal(new SizeF(2.5f, 2f), board.boardSize);
		bool[] layers = new bool[14];
		foreach (PCBLayers layer in new PCBLayers[] {PCBLayers.TopLayer, PCBLayers.BottomLayer, PCBLayers.TopOverlay, PCBLayers.MultiLayer})
		{
			layers[(int) layer] = true;
		}
		layers[10] = true;
		Assert.Equal(layers, board.activeLayers);
	}

	[Fact]
	public void ReaderRefusesAFileThatIsNotABoard()
	{
		// The first line does not start with "PCB FILE", so the reader throws before parsing any
		// record.
		File.WriteAllText("notaboard.txt", "FT\n0 0 100 100 10 1\n");
		Assert.Throws<InvalidDataException>(() => new PCBFile("notaboard.txt"));
	}
}
