/*
 * Builds the conversion window in code. When the button is clicked, it passes the file paths, font
 * size, page type and chosen size to GeneratePDF.GeneratePdfFile along with the program directory.
 * AddRow places controls at absolute positions, one row per setting, and three rows get a browse
 * button that fills their text box from a file dialog. Both radio buttons sit directly on the
 * form, so checking the custom one unchecks rbStandard, which is the only one the click handler
 * reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PageSize=iTextSharp.text.PageSize;

namespace TXT2PDF
{
    /// <summary>
    /// 主窗口。
    /// </summary>
    public class MainForm : Form
    {
        // 与下拉框的选项一一对应，GeneratePdfFile 比较的是这些对象本身。
        private static readonly iTextSharp.text.Rectangle[] pageSizes={PageSize.A4, PageSize.A5, PageSize.A6, PageSize.B4, PageSize.B5, PageSize.B6};
        private TextBox txtSource=new TextBox { Width=260 };
        private TextBox txtTarget=new TextBox { Width=260 };
        private TextBox txtFont=new TextBox { Width=260 };
        private NumericUpDown numFontSize=new NumericUpDown { Minimum=1, Value=12 };
        private RadioButton rbStandard=new RadioButton { Text="标准页面", Checked=true };
        private ComboBox cboPageSize=new ComboBox { DropDownStyle=ComboBoxStyle.DropDownList };
        private NumericUpDown numWidth=new NumericUpDown { Maximum=14400, Value=300 };
        private NumericUpDown numHeight=new NumericUpDown { Maximum=14400, Value=400 };

        public MainForm()
        {
            Text="6寸PDF生成工具";
            ClientSize=new Size(460, 240);
            cboPageSize.Items.AddRange(new Object[] { "A4", "A5", "A6", "B4", "B5", "B6" });
            // Index 2 is A6 in both this list and pageSizes because the two lists are in the same
            // order, so a new entry must be added to both at the same position.
            cboPageSize.SelectedIndex=2;
            Button btnConvert=new Button { Text="生成PDF" };
            btnConvert.Click+=Convert;
            AddRow(0, new Label { Text="源文件" }, txtSource, BrowseButton(txtSource, new OpenFileDialog { Filter="TXT/Word|*.txt;*.doc;*.docx" }));
            AddRow(1, new Label { Text="PDF文件" }, txtTarget, BrowseButton(txtTarget, new SaveFileDialog { Filter="PDF|*.pdf" }));
            AddRow(2, new Label { Text="字体文件" }, txtFont, BrowseButton(txtFont, new OpenFileDialog { Filter="TrueType|*.ttf" }));
            AddRow(3, new Label { Text="字体大小" }, numFontSize);
            AddRow(4, rbStandard, cboPageSize);
            AddRow(5, new RadioButton { Text="自定义(点)" }, numWidth, numHeight);
            AddRow(6, new Label(), btnConvert);
        }

        /// <summary>
        /// 把控件从左到右放到第row行，第一个是标签。
        /// </summary>
        private void AddRow(int row, params Control[] controls)
        {
            // The first control is forced to 95 pixels wide, so every row's second control starts
            // at x = 12 + 95 + 6 = 113 and the columns line up.
            controls[0].Width=95;
            int x=12;
            foreach(Control control in controls)
            {
                // Rows are 32 pixels apart, so row 6 with the convert button sits at y = 12 + 6 ×
                // 32 = 204, inside the 240-pixel client height.
                control.Location=new Point(x, 12+row*32);
                Controls.Add(control);
                x+=control.Width+6;
            }
        }

        /// <summary>
        /// 浏览按钮，把选中的文件路径写入box。
        /// </summary>
        private Button BrowseButton(TextBox box, FileDialog dialog)
        {
            Button button=new Button { Text="浏览..." };
            // The path is written only when the dialog returns OK, so cancelling leaves the box as
            // it was.
            button.Click+=(sender, e) => { if(dialog.ShowDialog(this)==DialogResult.OK) box.Text=dialog.FileName; };
            return button;
        }

        private void Convert(Object sender, EventArgs e)
        {
            try
            {
                CustomSizeXY customSizeXY=new CustomSizeXY { X=(float)numWidth.Value, Y=(float)numHeight.Value };
                PageSizeType pageSizeType=rbStandard.Checked?PageSizeType.STANDARD_PAGE:PageSizeType.CUSTOM_SIZE;
                // The drop-down list style stops the user from clearing the selection, and index 2
                // is set in the constructor, so the index into pageSizes stays in range.
                Boolean rtn=GeneratePDF.GeneratePdfFile(txtSource.Text, txtTarget.Text, txtFont.Text, (int)numFontSize.Value, pageSizeType, pageSizes[cboPageSize.SelectedIndex], customSizeXY, Application.StartupPath);
                MessageBox.Show(rtn?"PDF文件已生成。":"PDF文件没有生成。", Text);
            }
            catch(Exception ex)
            {
                // Exceptions from GeneratePdfFile, such as an unreadable font file, are shown in a
                // message box instead of ending the program.
                MessageBox.Show(ex.Message, Text);
            }
        }
    }
}
