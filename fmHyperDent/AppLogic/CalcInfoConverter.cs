using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using fmCalculationInfo;
using fmPrintDocument;
using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// Turns the loaded project (the domain model) and the print settings of the application
    /// into the data the print document and the blank images work on.
    /// </summary>
    public static class CalcInfoConverter
    {
        /// <summary>
        /// Print data on the print document of the application form; the top frame follows the
        /// setting "printSketchTopView".
        /// </summary>
        public static DentalPrintData GetDentalPrintData()
        {
            fmHyperDentForm form = Globals.GetApplicationForm();
            DentalPrintData data = new DentalPrintData(form != null ? form.PrintDocument : null);
            data.PartMode = DentalPrintData.PrintPartMode.PrintPartSelection;
            data.TopFrame = (DentalPrintData.FrameMode)GetInt("printSketchTopView", 0);
            data.ShowMillBoundaries = true;
            data.PictureModeSetting = DentalPrintData.PictureMode.View3D;
            return data;
        }

        /// <summary>
        /// Print parameters from the application settings; a setting that is not there keeps its
        /// default.
        /// </summary>
        public static DentalPrintDataParams GetDentalPrintDataParams()
        {
            DentalPrintDataParams p = new DentalPrintDataParams();
            p.NrDecimalDigits = GetInt("nrDecimalDigits", 3);
            p.FontSize = (float)GetDouble("printDefaultFontSize", 8.25);
            p.QRCodeImageSize = GetInt("printQRCodeImageSize", 150);
            p.PaperName = GetString("printPagePaperName", string.Empty);
            p.PaperSource = GetString("printPagePaperSource", string.Empty);
            p.PaperLandscape = GetBool("printPageLandscape", false);
            // "left;top;right;bottom" in hundredths of an inch; Margins takes left, right, top, bottom.
            string[] m = GetString("printPageMargin", string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            int[] margin = new int[] { 100, 100, 100, 100 };
            for (int i = 0; i < m.Length && i < 4; i++)
                int.TryParse(m[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out margin[i]);
            p.PaperMargin = new System.Drawing.Printing.Margins(margin[0], margin[2], margin[1], margin[3]);
            p.PrintSketchTopView = GetInt("printSketchTopView", 0);
            p.PrintDisplayProjInfo = GetBool("printDisplayProjInfo", true);
            p.PrintUsePartGroupMargin = GetBool("printUsePartGroupMargin", true);
            p.PrintDisplayMachine = GetBool("printDisplayMachine", true);
            p.PrintDisplayFixture = GetBool("printDisplayFixture", true);
            p.PrintDisplayToolPathIdentical = GetBool("printDisplayToolPathIdentical", false);
            p.PrintDisplayBlank = GetBool("printDisplayBlank", true);
            p.PrintDisplayScalefactors = GetBool("printDisplayScalefactors", true);
            p.PrintDisplayBlankType = GetBool("printDisplayBlankType", true);
            p.PrintDisplayBlankMaterial = GetBool("printDisplayBlankMaterial", true);
            p.PrintDisplayBlankGeo = GetBool("printDisplayBlankGeo", true);
            p.PrintDisplayBlankColor = GetBool("printDisplayBlankColor", true);
            p.PrintDisplayBlankQR = GetInt("printDisplayBlankQR", 0);
            p.PrintDisplayPartInfo = GetBool("printDisplayPartInfo", true);
            p.PrintDisplayPartTagId = GetBool("printDisplayPartTagId", true);
            p.PrintDisplayPartType = GetBool("printDisplayPartType", true);
            p.PrintDisplayPartFilename = GetBool("printDisplayPartFilename", true);
            p.PrintDisplayPartPath = GetBool("printDisplayPartPath", true);
            p.PrintDisplayPartTemplate = GetBool("printDisplayPartTemplate", true);
            p.PrintDisplayPartToolPathExits = GetBool("printDisplayPartToolPathExits", true);
            p.PrintDisplayPartUserInfo = GetBool("printDisplayPartUserInfo", true);
            p.PrintDisplayPartTools = GetBool("printDisplayPartTools", true);
            p.PrintDisplayPartMillStatistic = GetBool("printDisplayPartMillStatistic", true);
            p.PrintDisplayPartQR = GetString("printDisplayPartQR", "none");
            p.PrintShowHiddenPartUserInfo = GetBool("printShowHiddenPartUserInfo", true);
            p.PrintDisplayOverallTools = GetBool("printDisplayOverallTools", true);
            p.PrintDisplayOverallToolsMillStatistic = GetBool("printDisplayOverallToolsMillStatistic", true);
            p.PrintDisplayOverallMillStatistic = GetBool("printDisplayOverallMillStatistic", true);
            p.PrintPartSelectionMode = 0;
            p.PartCalcFailedInRed = true;
            return p;
        }

        /// <summary>
        /// The project with the given parts (all parts when null or empty).
        /// </summary>
        public static CalculationInstance GetCalculationInstanceFromModel(DentalPrintData data, DomainModel model, List<NestedPart> parts, bool loadProjectImages)
        {
            return CreateInstance(data, model, null, p => parts == null || parts.Count == 0 || parts.Contains(p), null, loadProjectImages);
        }

        /// <summary>
        /// The given blanks of the project (all blanks when null or empty); with mode Selection
        /// only the selected parts are marked for the report.
        /// </summary>
        public static CalculationInstance GetCalculationInstanceFromModel(DentalPrintData data, DomainModel model, List<BlankModel> blankModels, ObjectSelection selection, DentalPrintData.PrintPartMode mode, bool loadProjectImages)
        {
            Predicate<NestedPart> selected = null;
            if (mode == DentalPrintData.PrintPartMode.Selection && selection != null)
                selected = p => selection.IsSelected(p);
            return CreateInstance(data, model, blankModels, p => true, selected, loadProjectImages);
        }

        /// <summary>
        /// One entry per blank model, with its nested parts that are not deleted.
        /// </summary>
        public static List<BlankImageData> GetBlankImageDataFromModel(DomainModel model, List<BlankModel> blankModels, bool withDeletedParts)
        {
            List<BlankImageData> list = new List<BlankImageData>();
            if (blankModels == null)
                return list;
            foreach (BlankModel bm in blankModels)
            {
                if (bm == null)
                    continue;
                BlankImageData data = new BlankImageData(bm, IndexOfBlankModel(model, bm));
                foreach (NestedPart p in bm.GetParts() ?? new NestedPart[0])
                    if (p != null && (withDeletedParts || !p.IsDeleted()))
                        data.Parts.Add(p);
                list.Add(data);
            }
            return list;
        }

        private static CalculationInstance CreateInstance(DentalPrintData data, DomainModel model, List<BlankModel> blankModels, Predicate<NestedPart> take, Predicate<NestedPart> selected, bool loadProjectImages)
        {
            if (model == null)
                return new CalculationInstance();

            Machinetool mt = model.GetMachinetool();
            Fixture fixture = model.GetFixture();
            MachinetoolCalcInfo machine = new MachinetoolCalcInfo(mt != null ? mt.Name : string.Empty, mt != null ? mt.ID : string.Empty);
            FixtureCalcInfo fixtureInfo = new FixtureCalcInfo((fixture != null && fixture.Type != null) ? fixture.Type.Name : string.Empty, string.Empty);

            List<BlankCalcInfo> blanks = new List<BlankCalcInfo>();
            List<PartCalcInfo> parts = new List<PartCalcInfo>();
            List<BlankModel> usedBlankModels = new List<BlankModel>();
            int nr = 0;
            for (uint i = 0; i < model.CountBlankmodels(); i++)
            {
                BlankModel bm = model.GetBlankmodelAt(i);
                if (bm == null || (blankModels != null && blankModels.Count > 0 && !blankModels.Contains(bm)))
                    continue;
                usedBlankModels.Add(bm);
                Blank blank = bm.GetBlank();
                BlankType type = blank != null ? blank.Type : null;
                Material mat = blank != null ? blank.Mat : null;
                blanks.Add(new BlankCalcInfo((int)i, (int)i,
                    blank != null ? blank.Name : string.Empty, string.Empty, string.Empty,
                    type != null ? type.ToString() : string.Empty,
                    (type != null && type.Geom != null) ? type.Geom.ToString() : string.Empty,
                    mat != null ? mat.ToString() : string.Empty,
                    type != null ? type.UsableHeight : 0.0, type != null ? type.Height : 0.0,
                    1.0,
                    type != null && type.Geom != null && type.Geom.IsPrefabAbutmentBlank,
                    mat != null && mat.ScalingRequired,
                    blank != null ? FormatScaling(blank.ScalingX) : string.Empty,
                    blank != null ? FormatScaling(blank.ScalingY) : string.Empty,
                    blank != null ? FormatScaling(blank.ScalingZ) : string.Empty,
                    bm.GetBlankZRotation(),
                    (type != null && type.ColorScheme != null) ? type.ColorScheme.ToString() : string.Empty,
                    new List<PartCalcInfo>()));

                foreach (NestedPart np in bm.GetParts() ?? new NestedPart[0])
                {
                    if (np == null || np.Part == null || np.IsDeleted() || !take(np))
                        continue;
                    PartCalcInfo info = new PartCalcInfo(nr++, (int)i, np.Part.Name);
                    info.BlankSlotIndex = np.BlankSlotIndex;
                    info.ImageIndex = (int)i;
                    info.FilePath = np.Part.ModelPath;
                    info.LocStringType = np.Part.Type != null ? np.Part.Type.DisplayString : string.Empty;
                    info.StrategyName = np.MillStrategy != null ? np.MillStrategy.ToString() : string.Empty;
                    info.ToolPathsExist = np.GetToolPathsExist();
                    info.CalcSuccess = info.ToolPathsExist;
                    info.SystemLocked = np.GetSystemLocked();
                    info.MeshLoaded = np.Part.Mesh != null;
                    info.Selected = selected == null || selected(np);
                    parts.Add(info);
                }
            }

            Dictionary<uint, Image> images = new Dictionary<uint, Image>();
            if (loadProjectImages)
            {
                foreach (BlankModel bm in usedBlankModels)
                {
                    List<BlankModel> one = new List<BlankModel>();
                    one.Add(bm);
                    using (BlankImageCreator creator = new BlankImageCreator(data, GetBlankImageDataFromModel(model, one, false), bm, null))
                        images[(uint)IndexOfBlankModel(model, bm)] = creator.CreateProjectSketch(800, 800, 0.3f);
                }
            }

            return new CalculationInstance(machine, fixtureInfo, new List<FixtureSlotCalcInfo>(), blanks, parts,
                new List<ToolCalcInfo>(), new List<NCSCalcInfo>(), new List<ToolpathCalcInfo>(), null,
                new List<StatisticCalcInfo>(), images, DateTime.Now, string.Empty, string.Empty, 0);
        }

        private static int IndexOfBlankModel(DomainModel model, BlankModel bm)
        {
            if (model != null)
                for (uint i = 0; i < model.CountBlankmodels(); i++)
                    if (model.GetBlankmodelAt(i) == bm)
                        return (int)i;
            return 0;
        }

        private static string FormatScaling(double value)
        {
            return value.ToString("F" + GetInt("nrDecimalDigits", 3), CultureInfo.CurrentCulture);
        }

        private static object GetValue(string name)
        {
            try
            {
                AppGlobals ag = AppGlobals.Instance();
                return ag != null ? ag.GetValue(name) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static int GetInt(string name, int def)
        {
            object v = GetValue(name);
            try { return v != null ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : def; }
            catch (Exception) { return def; }
        }

        private static double GetDouble(string name, double def)
        {
            object v = GetValue(name);
            try { return v != null ? Convert.ToDouble(v, CultureInfo.InvariantCulture) : def; }
            catch (Exception) { return def; }
        }

        private static bool GetBool(string name, bool def)
        {
            object v = GetValue(name);
            if (v is bool)
                return (bool)v;
            string s = v as string;
            if (s == "1") return true;
            if (s == "0") return false;
            bool b;
            return (s != null && bool.TryParse(s, out b)) ? b : def;
        }

        private static string GetString(string name, string def)
        {
            string s = GetValue(name) as string;
            return string.IsNullOrEmpty(s) ? def : s;
        }
    }
}
