/*
 * Places image files or web image links into the active Excel worksheet and rearranges the
 * pictures already on it. The list box is filled either from a chosen folder, keeping file names
 * that end in jpg, png, gif or bmp, or from image links scraped from a downloaded page.
 * Double-clicking an entry inserts it at the active cell. Other buttons insert a whole folder as a
 * grid, fit each picture to its top-left cell, copy a row label into a picture's alt text, and
 * move pictures vertically to the cell matching that text. All Excel calls go through xlApp, which
 * is taken once from the add-in's host.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.IO;
using System.Linq;
using System.Net;
using FORM = System.Windows.Forms;

namespace ExcelUtil
{
    /// <summary>
    /// WPFImg.xaml 的交互逻辑
    /// </summary>
    public partial class WPFImg : UserControl
    {
        Excel.Application xlApp;
        public WPFImg()
        {
            InitializeComponent();
            // The add-in module must already be loaded when this control is built; otherwise
            // CurrentInstance is null and this line throws.
            xlApp = ExcelUtil.AddinModule.CurrentInstance.HostApplication as Excel.Application;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            FORM.FolderBrowserDialog folderBrowserDialog = new FORM.FolderBrowserDialog();
            FORM.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult == FORM.DialogResult.OK)
            {
                folderPathText.Text = string.Empty;
                // ItemsSource must be cleared before Items.Clear, because WPF refuses to modify
                // Items while a source is bound.
                imageList.ItemsSource = null;
                imageList.Items.Clear();
                folderPathText.Text = folderBrowserDialog.SelectedPath;
                //path
                string[] files = Directory.GetFiles(folderBrowserDialog.SelectedPath, "*.*", System.IO.SearchOption.TopDirectoryOnly);
                IEnumerable<string> query = files.Where(path =>
                   IsImage(path)
                    );
                imageList.ItemsSource = query;
            }
        }

        private void lstPath_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (imageList.SelectedItem != null)
            {
                Excel.Worksheet ws = xlApp.ActiveSheet as Excel.Worksheet;
                //图片插入位置
                Excel.Range pos=xlApp.ActiveCell;
                // COM returns the position values as boxed doubles, which go through ToString and
                // float.Parse. Width and height come from MergeArea, so a picture placed on a
                // merged cell fills the whole merged block. LinkToFile false with SaveWithDocument
                // true embeds the picture in the workbook.
                ws.Shapes.AddPicture(imageList.SelectedItem.ToString(), Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, float.Parse(pos.Left.ToString()), float.Parse(pos.Top.ToString()), float.Parse(pos.MergeArea.Width.ToString()), float.Parse(pos.MergeArea.Height.ToString()));
            }
        }

        private void btnAutoSize_Click(object sender, RoutedEventArgs e)
        {                
            Excel.Worksheet ws = xlApp.ActiveSheet as Excel.Worksheet;
            foreach ( Excel.Shape sh in ws.Shapes)
            {
                // Cleared on every shape so the width and height set below apply independently,
                // instead of one rescaling the other.
                sh.LockAspectRatio = Office.MsoTriState.msoFalse;
                if (sh.Type == Office.MsoShapeType.msoPicture)
                {
                    // A picture whose top-left cell lies in merged B2:C3 takes that block's top,
                    // left, width and height.
                    sh.Top = float.Parse(sh.TopLeftCell.MergeArea.Top.ToString());
                    sh.Left = float.Parse(sh.TopLeftCell.MergeArea.Left.ToString());
                    sh.Width = float.Parse(sh.TopLeftCell.MergeArea.Width.ToString());
                    sh.Height = float.Parse(sh.TopLeftCell.MergeArea.Height.ToString());
                }

            }
        }

        private void btnDefine_Click(object sender, RoutedEventArgs e)
        {
            Excel.Worksheet ws = xlApp.ActiveSheet as Excel.Worksheet;
            foreach (Excel.Shape sh in ws.Shapes)
            {
                 // End(xlToLeft) jumps left to the nearest filled cell: a picture over C5, with
                 // "Apple" in A5 and B5 empty, gets the alt text "Apple". Pictures for which the
                 // displayed text there is empty keep their alt text.
                 if (sh.Type == Office.MsoShapeType.msoPicture&&sh.TopLeftCell.get_End(Excel.XlDirection.xlToLeft).Text.ToString().Length>0)
                {
                    sh.AlternativeText = sh.TopLeftCell.get_End(Excel.XlDirection.xlToLeft).Text.ToString();
                }
            }
        }

        private void btnLocation_Click(object sender, RoutedEventArgs e)
        {
            Excel.Worksheet ws = xlApp.ActiveSheet as Excel.Worksheet;
            foreach (Excel.Shape sh in ws.Shapes)
            {
                if (sh.Type == Office.MsoShapeType.msoPicture)
                {
                    // Searches the used range for the alt text, leaving unspecified Find options
                    // to Excel's saved settings. Only Top changes, so each picture keeps its
                    // column and moves to the row of the match.
                    if (ws.UsedRange.Find(sh.AlternativeText, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSearchDirection.xlNext, Type.Missing, Type.Missing) != null)
                    {
                        Excel.Range rg= ws.UsedRange.Find(sh.AlternativeText, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSearchDirection.xlNext, Type.Missing, Type.Missing);
                        sh.Top = float.Parse(rg.MergeArea.Top.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a picture fitted to Pos's merge area. If the cell reached by End(xlToLeft) from
        /// Pos shows text, the shape is named after that cell's raw Value2, not its displayed text.
        /// </summary>
        private static void DefineInsert(Excel.Worksheet ws, Excel.Range Pos,string imgPath) {
            if (Pos.get_End(Excel.XlDirection.xlToLeft).Text.ToString().Length == 0)
            {
                ws.Shapes.AddPicture(imgPath, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, float.Parse(Pos.Left.ToString()), float.Parse(Pos.Top.ToString()), float.Parse(Pos.MergeArea.Width.ToString()), float.Parse(Pos.MergeArea.Height.ToString()));
            }
            else
            {
                Excel.Shape sh = ws.Shapes.AddPicture(imgPath, Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, float.Parse(Pos.Left.ToString()), float.Parse(Pos.Top.ToString()), float.Parse(Pos.MergeArea.Width.ToString()), float.Parse(Pos.MergeArea.Height.ToString()));                
                sh.Name=Pos.get_End(Excel.XlDirection.xlToLeft).Value2.ToString();
            }

        }

        private void btnBrowseAll_Click(object sender, RoutedEventArgs e)
        {
            FORM.FolderBrowserDialog folderBrowserDialog = new FORM.FolderBrowserDialog();
            FORM.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult == FORM.DialogResult.OK)
            {
                Excel.Worksheet ws = xlApp.ActiveSheet as Excel.Worksheet;
                //图片插入位置
                Excel.Range pos = xlApp.ActiveCell;
                int column=1;
                int columnGap=0;
                int rowGap=0;
                // A column count below 1 falls back to the default, as empty or non-numeric text
                // does, since 0 would make the modulo and division below throw.
                column = ParamCheck(columnsBox.Text,1);
                if (column < 1)
                {
                    column = 1;
                }
                columnGap = ParamCheck(columnGapBox.Text,0);
                rowGap = ParamCheck(rowGapBox.Text,0);

                string[] files = Directory.GetFiles(folderBrowserDialog.SelectedPath, "*.*", System.IO.SearchOption.TopDirectoryOnly);
                IEnumerable<string> query = files.Where(path =>
                    IsImage(path)
                    );
                // The list is materialised so the count and the index lookup below see one fixed
                // set of files.
                List<String> pathList = query.ToList();
                int totalCount = pathList.Count;
                // Rounds up: 7 files in 3 columns gives 7/3+1 = 3 rows, and 6 files gives 2 rows.
                // With 0 files the loop never runs.
                int totalRow = totalCount % column > 0 ? totalCount / column + 1 : totalCount / column;
                int currentCount = 0;//迭代计数

                // Remembered so that every later row starts back in the active cell's column.
                int currentColumn = pos.Column;
                for (int t = 1; t <= totalRow; t++)
                {
                    if (t != 1)
                    {
                        // Each move goes rowGap+1 rows down, so rowGap 1 from row 2 lands on row 4
                        // and leaves row 3 empty.
                        pos = pos.get_Offset(rowGap + 1);
                    }
                    for (int h = 1; h <= column; h++)
                    {
                        if (currentCount < totalCount)
                        {
                            if (h != 1)
                            {
                                // Moves columnGap+1 columns right, leaving columnGap empty columns
                                // between pictures.
                                pos = pos.get_Offset(Type.Missing, columnGap + 1);
                            }
                            else if (h == 1 && t == 1)
                            { }
                            else
                            {
                                // Offsets by currentColumn minus pos.Column to return to the start
                                // column: from column 6 back to column 2 is an offset of -4.
                                pos = pos.get_Offset(Type.Missing, -pos.Column + currentColumn);
                            }
                        }
                        else
                        {
                            // Stops everything once every file is placed, so the last row may be
                            // partial. With 7 files in 3 columns, row 3 holds one picture.
                            return;
                        }
                        DefineInsert(ws, pos, pathList[currentCount]);
                        currentCount++;
                    }
                }

            }
        }


        /// <summary>
        /// 参数检查，如果为不合法的 就返回默认值
        /// </summary>
        /// <param name="input"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private int ParamCheck(string input,int defaultValue)
        {
            // TryParse leaves value at 0 on failure, hence the reassignment. "12a" yields the
            // default, while "-3" parses and is returned as it is.
            int value = 0;
            if (string.IsNullOrEmpty(input))
            {
                value = defaultValue;
            }
            else if (!int.TryParse(input, out value))
            {
                value = defaultValue;
            }
            return value;               
        }


        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string html;
                using (WebClient wc = new WebClient())
                {
                    // Throws for a malformed or unreachable address; every exception in this block
                    // ends in the same message box.
                    html = wc.DownloadString(urlTextBox.Text);
                }

                List<string> imgLinks = new List<string>();
                // The scheme is optional, so relative image paths also match; quotes end a link, so
                // a quoted attribute's name is not taken into it. Distinct removes repeated links.
                foreach (var m in Regex.Matches(html, @"(http://|https://|)[^\s""']+\.(?i)(jpg|png|gif|bmp){1}"))
                {
                    imgLinks.Add(m.ToString());
                }
                // Distinct keeps each link's first position; it runs lazily when the list binds.
                IEnumerable<string> distinctLinks = imgLinks.Distinct();
                imageList.ItemsSource = null;
                imageList.Items.Clear();
                imageList.ItemsSource = distinctLinks;
            }
            catch 
            {
                MessageBox.Show("非法URL地址！");
            }
        }

        private static bool IsImage(string path)
        {
            // EndsWith checks only the all-lower and all-upper forms, so a name such as "a.Jpg" is
            // not listed.
            return path.EndsWith(".jpg") || path.EndsWith(".JPG") || path.EndsWith(".png") || path.EndsWith(".PNG") || path.EndsWith(".gif") || path.EndsWith(".GIF") || path.EndsWith(".bmp") || path.EndsWith(".BMP");
        }
    }
}
