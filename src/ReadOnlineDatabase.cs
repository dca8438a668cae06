/*
 * Static helpers that connect Revit commands to a set of modal WPF windows and to an online
 * materials registry. Each UI_ method builds its window, fills it from the caller's lists, blocks
 * on ShowDialog, and then reads the window's fields back into a returned list or value. For that
 * reason, outputs are only read after the dialog has closed. Other methods use the Revit selection
 * API to pick elements or points, place family instances, or change element types in the given
 * Document. ReadDatabase returns the registry's raw response body for the caller to parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Interop;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Windows;

namespace ReadOnlineDatabase
{
    /// <summary>
    /// Holds only static members, and the private constructor means it is never instantiated.
    /// </summary>
    public class ReadOnlineDatabase
    {
        

        private ReadOnlineDatabase()
        {

        }

        //Function to call the server and extract of the database
        public static string ReadDatabase()
        {
            // The registry address comes from the MATERIALS_REGISTRY_URL environment variable, and
            // the built-in address is used only when that variable is unset.
            var request = WebRequest.Create(Environment.GetEnvironmentVariable("MATERIALS_REGISTRY_URL") ?? "https://materials-registry.example/.json");

            request.Headers.Add("X-Api-key", "YOUR_API_KEY");


            // WebRequest.Timeout is in milliseconds, so GetResponse gives up and throws a
            // WebException after one second.
            request.Timeout = 1000;
            request.Method = "GET";
            request.ContentType = "application/json";


            try
            {
                // Failures from GetResponse, such as timeouts and non-success HTTP status codes,
                // surface here as WebException.
                using (WebResponse response = request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // The body is decoded as UTF-8 regardless of any charset the server sends,
                        // and the whole response is read into one string.
                        StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                        return reader.ReadToEnd();
                   
                    }
                }
            }

            catch (WebException)
            {
                // The error goes to the caller; its message is never returned as the body.
                throw;
            }
        }

        public static object UI_Report(string text)
        {
           

            // The window's text block shows the caller's report, and the method always returns
            // null once the window is dismissed.
            UserControl4 f = new UserControl4();

            f.textblock1.Text = text;

            var dialogResult = f.ShowDialog();
            // The expression `!dialogResult ?? true` is true when ShowDialog returned false or
            // null and false when it returned true, so Close runs only when the window was not
            // accepted.
            if (!dialogResult ?? true) { f.Close(); }

            return null;
        }

        public static object UI_ReadDB(List<object> categories)
        {
            UserControl1 ui1dbread = new UserControl1();
            // The caller's categories become the combo box choices, and the chosen item is read
            // back as the same object after the dialog closes.
            ui1dbread.combobox.ItemsSource = categories;


            var dialogResult = ui1dbread.ShowDialog();
            if (!dialogResult ?? true) { ui1dbread.Close(); }

            //Check the current items combobox
            object cat = ui1dbread.combobox.SelectedItem;
            //Check the file picked with Browse
            string val = ui1dbread.file;

            // Result is the selected category, then the picked file path; each is null when none is
            // picked.
            List<object> values = new List<object> {cat, val};

            return values;
        }

        public static object UI_Requirements(List<object> materials)
        {
            UserControl2 ui2dbread = new UserControl2();
            // Only the text of the value box is returned; the combo box here only offers the
            // materials list for display.
            ui2dbread.combobox.ItemsSource = materials;

            var dialogResult = ui2dbread.ShowDialog();
            if (!dialogResult ?? true) { ui2dbread.Close(); }

            return ui2dbread.value.Text;
        }

        public static object UI_Match(List<string> matches)
        {
            UserControl3 uiLookup = new UserControl3();

            // Each match starts out checked, so a match stays selected unless the user unticks it.
            for (int i = 0; i < matches.Count; i++)
                uiLookup.TheList.Add(new BoolStringClass{ isSelected = true, TheText = matches[i] }) ;

            var dialogResult = uiLookup.ShowDialog();
            if (!dialogResult ?? true) { uiLookup.Close(); }


            List<bool> MatchChecks = new List<bool>();

            // The flags come back in the same order as matches. For example, with matches ["A",
            // "B"] and only B unticked, the result is [true, false].
            for (int i = 0; i < matches.Count; i++)
                MatchChecks.Add(uiLookup.TheList[i].isSelected);


            return MatchChecks;

        }

        //Used in replace Element command
        public static Element UI_Select(UIDocument uidoc, Document doc)
        {
            //Get the reference of the element to be replaced
            // PickObject throws OperationCanceledException if the user cancels the pick.
            Reference ef = uidoc.Selection.PickObject(ObjectType.Element, "Select component to replace");

            // The picked Reference resolves to the element in this document, which the replace
            // command then works on.
            return doc.GetElement(ef);
        }

        //Used in replace Element command
        public static object UI_Requirements2(string text, int minPrice, int maxPrice)
        {
            UserControl5 uiProperties = new UserControl5();
            uiProperties.report.Text = text;

            // The second slider's range is the caller's price bounds; for example, minPrice 100
            // and maxPrice 900 limit that slider to 100–900.
            uiProperties.slider_Copy.Minimum = minPrice;
            uiProperties.slider_Copy.Maximum = maxPrice;

            var dialogResult = uiProperties.ShowDialog();
            if (!dialogResult ?? true) { uiProperties.Close(); }

            string value = uiProperties.value.Text;
            // IsChecked is a nullable bool, so the second list entry can be true, false or null.
            bool? checkbox = uiProperties.checkbox.IsChecked;
            string quality = uiProperties.quality;
            string value_Copy = uiProperties.value_Copy.Text;

            List<object> values = new List<object> { value, checkbox, quality, value_Copy}; 

            // When the window's del flag is set, the caller gets null instead of the four values,
            // and the caller must treat that as a cancelled request.
            if (!uiProperties.del)
                return values;
            else
                return null;
        }

        //Used in the Replace Element command
        public static object UI_SortList(List<List<dynamic>> DB)
        {
            UserControl7 uiSort = new UserControl7();

            // Each DB row is read positionally as name, size difference, material, quality and id.
            // The size difference goes through Convert.ToInt32, so a double such as 12.7 becomes
            // 13 and a numeric string such as "12" is parsed.
            for (int i = 0; i < DB.Count; i++)
            {
                uiSort.items.Add(new Component{
                name = DB[i][0],
                sizeDiff = Convert.ToInt32(DB[i][1]),
                material = DB[i][2],
                quality = DB[i][3],
                id = DB[i][4]
                }
                );
            }
            

            var dialogResult = uiSort.ShowDialog();
            if (!dialogResult ?? true) { uiSort.Close(); }

            // The result is the id of the row the user selected, followed by the window's booked
            // value.
            List<object> relevant = new List<object>
            {
                uiSort.selected.id,
                uiSort.booked
            };

            return relevant;
        }

        //Used to place component in specific host
        public static object UI_PickfromDB(List<List<dynamic>> DB, List<string> categories, List< string> materials)
        {
            UserControl8 uiPick = new UserControl8();

            uiPick.combobox_category.ItemsSource = categories;
            uiPick.combobox_material.ItemsSource = materials;

            // Rows need twelve positional columns: name, category, length, width, height,
            // quantity, unit, material, id, source, location and distance. The four size and
            // quantity columns are converted to int.
            for (int i = 0; i < DB.Count; i++)
            {
                uiPick.items.Add(new ComponentDB
                {
                    name = DB[i][0],
                    category= DB[i][1],
                    length = Convert.ToInt32(DB[i][2]),
                    width = Convert.ToInt32(DB[i][3]),
                    height = Convert.ToInt32(DB[i][4]),
                    quantity = Convert.ToInt32(DB[i][5]),
                    unit = DB[i][6],
                    material = DB[i][7],
                    id = DB[i][8],
                    source = DB[i][9],
                    location = DB[i][10],
                    distance = DB[i][11].ToString() + " Km",
                }
                );
            }

            var dialogResult = uiPick.ShowDialog();
            if (!dialogResult ?? true) { uiPick.Close(); }

            // The result is the selected row's id followed by the window's place and replace
            // values, which tell the caller how to use the picked component.
            List<object> relevant = new List<object>
            {
                uiPick.selected.id,
                uiPick.place,
                uiPick.replace
            };

            return relevant;
        }

        //Used place component, at chosen point
        public static void PlaceInstance(UIDocument uidoc, Document doc, string typeName)
        {
            // Get the associated family symbol for the instance given the family type name
            var symbol = new FilteredElementCollector(doc)
                .OfClass(typeof(FamilySymbol))
                .Where(q => q.Name == typeName)
                .First() as FamilySymbol;
            // First throws InvalidOperationException when no FamilySymbol has this exact name, and
            // the point is only requested after a symbol is found. When several symbols share the
            // name, the collector's first one is used.
            XYZ point = uidoc.Selection.PickPoint("Click to specify instance location");

            // Creating an element changes the document, so Revit requires the caller to have a
            // transaction open when this runs.
            doc.Create.NewFamilyInstance(point, symbol, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
            return;
        }

        //Used place component, at chosen point
        public static void PlaceInstanceHost(UIDocument uidoc, Document doc, string typeName)
        {
            // Get the associated family symbol for the instance given the family type name
            var symbol = new FilteredElementCollector(doc)
                .OfClass(typeof(FamilySymbol))
                .Where(q => q.Name == typeName)
                .First() as FamilySymbol;


            // The host is picked before the insertion point, so the user answers two prompts in
            // that order, and cancelling either one throws before anything is created.
            Reference ef = uidoc.Selection.PickObject(ObjectType.Element, "Select host for the chosen component");
            Element hostelem = doc.GetElement(ef);

            XYZ point = uidoc.Selection.PickPoint("Click to specify instance location");

            // This overload attaches the new instance to the picked host element at the picked
            // point.
            doc.Create.NewFamilyInstance(point, symbol, hostelem, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
            return;
        }

        /// <summary>
        /// The selectedgwp and selectedcost lists are indexed alongside DB and need at least
        /// DB.Count entries. Each row carries its current gwp and cost in columns 5 and 6, next to
        /// the candidate values from these lists.
        /// </summary>
        public static object UI_SortList_LCA(List<List<dynamic>> DB, List<double> selectedgwp, List<double> selectedcost)
        {
            UserControl10 uiSortLCA = new UserControl10();

            for (int i = 0; i < DB.Count; i++)
            {
                uiSortLCA.items.Add(new Component
                {
                    name = DB[i][0],
                    sizeDiff = Convert.ToInt32(DB[i][1]),
                    material = DB[i][2],
                    quality = DB[i][3],
                    id = DB[i][4],
                    gwp = DB[i][5],
                    cost = DB[i][6],
                    gwpnew = selectedgwp[i],
                    costnew = selectedcost[i],
                }
                );
            }


            var dialogResult = uiSortLCA.ShowDialog();
            if (!dialogResult ?? true) { uiSortLCA.Close(); }

            List<object> relevant = new List<object>
            {
                uiSortLCA.selected.id,
                uiSortLCA.booked
            };

            return relevant;
        }


        public static object UI_StreamImage(string URL)
        {
            // The returned value is a Bitmap typed as object, so the caller must cast it and owns
            // its disposal.
            using (WebClient wc = new WebClient())
            using (Stream wcs = wc.OpenRead(URL))
            using (Bitmap image = new Bitmap(wcs))
            {
                // A Bitmap built from a stream needs that stream open while it is used, so the
                // caller gets a copy of the pixels and the client and stream are released here.
                return new Bitmap(image);
            }
        }

        //Used to replace family types e.g. replace windows to other types
        public static object UI_ReplaceType(List<int> elements, int typeid, Document doc)
        {
            // Every listed element is switched to the same type id, and the method returns that id
            // unchanged.
            ElementId newtypeid = new ElementId(typeid);

            for (int i = 0; i < elements.Count; i++)
            {

                ElementId epid = new ElementId(elements[i]);
                Element ep = doc.GetElement(epid);
                // ChangeTypeId modifies the document, so this loop also needs a transaction opened
                // by the caller.
                ep.ChangeTypeId(newtypeid);
            }


            return typeid;
        }

        public static object UI_ProjectOverview(List<string> categories, List<double> gwpsavings, List<double> costssavings, double totgwp, double totcosts, List<double> contribgwp,
        List<double> contribcosts, List<string> colors, List<int> quantity)
        {
            UserControl9 uiOverview = new UserControl9();

            //fill the barcharts
            for (int i = 0; i < categories.Count; i++)
            {
                // Only the "Windows" and "Doors" categories have bars and counters in this window,
                // and any other category is skipped here.
                if(categories[i] == "Windows")
                {
                    // Bars shrink as savings grow, scaled by 2.5 so that 0% savings gives a width
                    // of 250. For example, 40% GWP savings gives (100 − 40) × 2.5 = 150.
                    uiOverview.bar_gwp_windows.Width = (100 - gwpsavings[i]) * 2.5;
                    uiOverview.bar_costs_windows.Width = (100 - costssavings[i]) * 2.5;
                    // Convert.ToInt64 rounds to the nearest whole number with ties going to even,
                    // so 12.5 is shown as "12" and 12.6 as "13".
                    uiOverview.gwp_windows.Text = Convert.ToInt64(gwpsavings[i]).ToString() + " % in GWP savings";
                    uiOverview.costs_windows.Text = Convert.ToInt64(costssavings[i]).ToString() + " % in costs savings";

                    uiOverview.bar_gwp_windows.Visibility = Visibility.Visible;
                    uiOverview.bar_costs_windows.Visibility = Visibility.Visible;

                    uiOverview.number_windows.Text = quantity[i].ToString() + " x";
                }

                else if (categories[i] == "Doors")
                {
                    uiOverview.bar_gwp_doors.Width = (100 - gwpsavings[i]) * 2.5;
                    uiOverview.bar_costs_doors.Width = (100 - costssavings[i]) * 2.5;
                    uiOverview.gwp_doors.Text = Convert.ToInt64(gwpsavings[i]).ToString() + " %  in GWP savings";
                    uiOverview.costs_doors.Text = Convert.ToInt64(costssavings[i]).ToString() + " % in costs savings";

                    uiOverview.bar_gwp_doors.Visibility = Visibility.Visible;
                    uiOverview.bar_costs_doors.Visibility = Visibility.Visible;

                    uiOverview.number_doors.Text = quantity[i].ToString() + " x";
                }

            };


            // Creating pie charts
            // categories, contribgwp, contribcosts and colors are parallel lists; each color must
            // be a string ColorConverter accepts, such as "#FF0000" or "Red".
            for (int i = 0; i < categories.Count; i++)
                {
                    // Every category gets a slice, including ones without a bar. The slice label
                    // shows the value and its share, so 250 kg out of 1000 reads as "250Kg"
                    // followed by 25% formatted by the current culture.
                    uiOverview.SeriesCollectionGwp.Add(new LiveCharts.Wpf.PieSeries
                    {
                        Title = categories[i],
                        Values = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservableValue> { new LiveCharts.Defaults.ObservableValue(contribgwp[i]) },
                        DataLabels = true,
                        Fill = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(colors[i])),
                        LabelPoint = chartPoint =>
                        string.Format("{0}Kg ({1:P})", chartPoint.Y, chartPoint.Participation)
                    }
                    );
                }

            for (int i = 0; i < categories.Count; i++)
            {
                // The cost pie reuses each category's color, so the same category has matching
                // slices in both charts.
                uiOverview.SeriesCollectionCosts.Add(new LiveCharts.Wpf.PieSeries
                {
                    Title = categories[i],
                    Values = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservableValue> { new LiveCharts.Defaults.ObservableValue(contribcosts[i]) },
                    DataLabels = true,
                    Fill = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(colors[i])),
                    LabelPoint = chartPoint =>
                    string.Format("{0}DKK ({1:P})", chartPoint.Y, chartPoint.Participation)
                }
                );
            }


            // The totals are written with default double formatting, so fractional values keep
            // their decimals in the text.
            uiOverview.tot_gwp.Text = totgwp.ToString() + " Kg CO2e";
            uiOverview.tot_costs.Text = totcosts.ToString() + " DKK";

            var dialogResult = uiOverview.ShowDialog();
            if (!dialogResult ?? true) { uiOverview.Close(); }

            return null;
        }

        /// <summary>
        /// The categories list runs parallel to the outer lists of nameCB, nameOriginal, quantity
        /// and price, and within each category the four inner lists are parallel per item.
        /// </summary>
        public static object UI_ShoppingCart(List<string> categories, List<List<string>> nameCB, List<List<string>> nameOriginal, List<List<int>> quantity, List<List<double>> price)
        {
            UserControl11 uiCart = new UserControl11();

            List<double> pricetotal = new List<double>();
            List<double> windowprice = new List<double>();
            List<double> doorprice = new List<double>();

            for (int i = 0; i < categories.Count; i++)
                for (int j = 0; j < nameCB[i].Count; j++)
                {
                    if (categories[i] == "Windows")
                    {
                        // Each line's price is the unit price times the quantity; for example,
                        // 1200 × 3 = 3600, while uprice keeps the 1200.
                        uiCart.windows.Add(new Shopping { active = true, nameCB = nameCB[i][j], nameOriginal = nameOriginal[i][j], quantity = quantity[i][j], price = price[i][j] * quantity[i][j], uprice = price[i][j]});
                        windowprice.Add(price[i][j] * quantity[i][j]);
                        // Window and door line totals are both collected into pricetotal, and
                        // categories other than these two add nothing to the cart or the totals.
                        pricetotal.Add(price[i][j] * quantity[i][j]);
                }

                    else if (categories[i] == "Doors")
                    {
                        uiCart.doors.Add(new Shopping { active = true, nameCB = nameCB[i][j], nameOriginal = nameOriginal[i][j], quantity = quantity[i][j], price = price[i][j] * quantity[i][j], uprice = price[i][j]});
                        pricetotal.Add(price[i][j] * quantity[i][j]);
                        doorprice.Add(price[i][j] * quantity[i][j]);
                }


                }

            uiCart.component_price = pricetotal.Sum();
            // Convert.ToInt32 rounds the sum before the fixed ",00 DKK" suffix is added, so 3600.6
            // is shown as "3601,00 DKK".
            uiCart.compon_price.Text = Convert.ToInt32(pricetotal.Sum()).ToString() + ",00 DKK";
            // The reservation price always starts at zero, so the shown total starts equal to the
            // component price.
            uiCart.reserv_price.Text = "0,00 DKK";
            uiCart.tot_price.Text = Convert.ToInt32(pricetotal.Sum()).ToString() + ",00 DKK";

            var dialogResult = uiCart.ShowDialog();
            if (!dialogResult ?? true) { uiCart.Close(); }

            // The caller receives the per-line totals in the order they were added rather than
            // their sum.
            return pricetotal;
        }
    }
}
