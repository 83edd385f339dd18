using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using evrilix.ListLabel14;
using Xunit;

// What the preview tests share: a list of 25 items (3 pages) printed to the preview control of the component.
static class PreviewSetup
{
	public static string PrintToPreviewControl(ListLabel ll, object previewControl)
	{
		string dir = PrintSetup.Dir();
		string project = PrintSetup.Project(ll, dir, LlProject.List);
		PrintSetup.Data(ll, 25);
		ll.PreviewControl = previewControl;
		PrintSetup.Print(ll, LlProject.List, project, LlPrintMode.PreviewControl);
		// The preview file lands in the project's directory, which PrintSetup.Print passes to the
		// engine.
		return Path.Combine(dir, "report.ll");
	}

	// The share of pixels of the area that are dark: text drawn on the page.
	public static double Ink(Bitmap bitmap, Rectangle area)
	{
		int dark = 0;
		for (int x = area.Left; x < area.Right; x++)
			for (int y = area.Top; y < area.Bottom; y++)
				if (bitmap.GetPixel(x, y).GetBrightness() < 0.5)
					dark++;
		// A 300x100 area has 30000 pixels, so a share above 0.01 needs more than 300 dark ones. An
		// empty area gives 0/0, which is NaN and fails any "greater than" check.
		return dark / (double)(area.Width * area.Height);
	}
}

// The ListLabelPreviewControl shows the printed pages, in a real window.
public class PreviewControlTests
{
	[Fact]
	public void ThePreviewControlShowsThePrintedPagesInAWindow()
	{
		using (ListLabel ll = new ListLabel())
		using (Form form = new Form())
		{
			ListLabelPreviewControl control = new ListLabelPreviewControl();
			control.Dock = DockStyle.Fill;
			form.ClientSize = new Size(400, 560);
			form.Controls.Add(control);
			// The form is shown before printing, so the control has a window and its 400x560 size
			// when the pages arrive.
			form.Show();
			string file = PreviewSetup.PrintToPreviewControl(ll, control);

			Assert.Equal(file, control.FileName);
			Assert.Equal(3, control.PageCount);
			control.CurrentPage = 2;
			using (Bitmap shown = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(shown, control.ClientRectangle);
				Assert.True(PreviewSetup.Ink(shown, new Rectangle(20, 20, 300, 100)) > 0.01);
			}
		}
	}
}

// A PrintPreviewControl gets a ListLabelDocument whose pages are the printed pages; printing it prints them.
public class PrintPreviewControlTests
{
	[Fact]
	public void ThePrintPreviewControlGetsADocumentOfThePrintedPages()
	{
		using (ListLabel ll = new ListLabel())
		using (PrintPreviewControl preview = new PrintPreviewControl())
		{
			PreviewSetup.PrintToPreviewControl(ll, preview);
			ListLabelDocument document = Assert.IsType<ListLabelDocument>(preview.Document);
			Assert.Equal(3, document.PreviewFile.PageCount);

			// PreviewPrintController renders each page to an image instead of a printer.
			PreviewPrintController controller = new PreviewPrintController();
			document.PrintController = controller;
			document.Print();
			PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
			Assert.Equal(3, pages.Length);
			Bitmap first = (Bitmap)pages[0].Image;
			Assert.True(PreviewSetup.Ink(first, new Rectangle(0, 0, first.Width, first.Height / 3)) > 0.001);
		}
	}
}

// A preview file opened through LlCore's storage calls: pages, options, conversion and printing.
public class PreviewFileTests
{
	[Fact]
	public void APreviewFileIsReadConvertedAndPrintedThroughTheStorageCalls()
	{
		using (ListLabel ll = new ListLabel())
		{
			string file = PreviewSetup.PrintToPreviewControl(ll, null);
			LlCore core = ll.Core;
			int storage = core.LlStgsysStorageOpen(file, Path.GetDirectoryName(file), false, true);
			try
			{
				Assert.Equal(1, core.LlStgsysGetJobCount(storage));
				Assert.Equal(3, core.LlStgsysGetPageCount(storage));
				Assert.Equal(2, core.LlStgsysGetPageOptionValue(storage, 2, LlStgsysOption.PageNumber));
				// A page past the third is reported as an error value, not thrown.
				Assert.Equal(LlConst.LL_ERR_PARAMETER, core.LlStgsysGetPageOptionValue(storage, 4, LlStgsysOption.PageNumber));
				Assert.Equal(Path.Combine(Path.GetDirectoryName(file), "report.lst"), core.LlStgsysGetPageOptionString(storage, 1, LlStgsysOption.ProjectName));

				string converted = Path.Combine(Path.GetDirectoryName(file), "converted.txt");
				core.LlStgsysConvert(storage, converted, "TXT");
				Assert.Contains("Item.No=25\tItem.Name=Item 25", File.ReadAllText(converted));

				string printer = Path.Combine(Path.GetTempPath(), "ll14-printer", "report.prn");
				// The output path is fixed, so an older run's file is deleted first and cannot
				// satisfy the checks.
				File.Delete(printer);
				core.LlStgsysPrint(storage, "", "", 2, 2, 1, LlStgsysPrintFlag.None, "", IntPtr.Zero);
				string printed = File.ReadAllText(printer);
				Assert.Contains("Item.No=11\t", printed);
				// The tab keeps "Item.No=1" from matching items 10 to 19. Item 11 opens page 2, so
				// only page 2 was printed.
				Assert.DoesNotContain("Item.No=1\t", printed);
			}
			finally
			{
				// The storage is closed even when an assertion fails.
				core.LlStgsysStorageClose(storage);
			}
		}
	}
}

// A form laid out as the Forms designer does it, the component in its components and the attached preview control in its
// controls, closes cleanly: the component is disposed before the control.
public class PreviewFormTests
{
	class PreviewForm : Form
	{
		System.ComponentModel.IContainer components = new System.ComponentModel.Container();

		public PreviewForm()
		{
			ListLabel ll = new ListLabel();
			components.Add(ll);
			ListLabelPreviewControl control = new ListLabelPreviewControl();
			Controls.Add(control);
			ll.PreviewControl = control;
		}

		/// <summary>
		/// The components, and with them the ListLabel, are disposed before base.Dispose disposes
		/// the controls. The test passes when this order raises nothing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}

	[Fact]
	public void AFormWithTheComponentAndItsPreviewControlCloses()
	{
		PreviewForm form = new PreviewForm();
		form.Show();
		form.Dispose();
	}
}
