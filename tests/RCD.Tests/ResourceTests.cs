/*
 * Makes two round-trip checks. In the first, every listed form is constructed against one shared
 * Rcd, DrawingPanel and designer. In the second, the settings written by WriteConfig and
 * WriteParameter must read back unchanged. The form test gathers every failure before its one
 * assert, so a single run reports all the broken forms. The settings test saves the current config
 * and the static parameters first and writes them back in finally blocks, so the settings on disk
 * are restored even when an assert fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RCD;
using SYRALIO;
using Xunit;

namespace RCD.Tests
{
    /// <summary>
    /// The forms' .resx resources (every form that loads through ComponentResourceManager constructs)
    /// and the settings files written by WriteConfig / WriteParameter read back the same.
    /// </summary>
    public class ResourceTests
    {
        [Fact]
        public void EveryFormConstructsWithItsResources()
        {
            Rcd rcd = new Rcd();
            DrawingPanel dp = new DrawingPanel();
            using (frmDesigner main = new frmDesigner(rcd))
            {
                // Factories delay construction, so each form is built inside the try below, one at
                // a time.
                Dictionary<string, Func<Form>> forms = new Dictionary<string, Func<Form>>
                {
                    { "frmBeam", () => new frmBeam(rcd, dp, main) },
                    { "frmColumn", () => new frmColumn(rcd, dp, main) },
                    { "frmDesigner", () => new frmDesigner(rcd) },
                    { "frmDrawing", () => new frmDrawing(rcd, dp) },
                    { "frmEdge", () => new frmEdge(rcd, dp, true) },
                    { "frmEstimate", () => new frmEstimate(rcd, dp) },
                    { "frmFix", () => new frmFix(rcd, dp) },
                    { "frmFixBeam", () => new frmFixBeam(rcd, dp) },
                    { "frmFixColumn", () => new frmFixColumn(rcd, dp) },
                    { "frmFixData", () => new frmFixData("柱", true) },
                    { "frmFixSlab", () => new frmFixSlab(rcd, dp) },
                    { "frmFixWall", () => new frmFixWall(rcd, dp) },
                    { "frmFooting", () => new frmFooting(rcd, dp, main) },
                    { "frmInfo", () => new frmInfo(rcd) },
                    { "frmParameter", () => new frmParameter(rcd) },
                    { "frmSecBeam", () => new frmSecBeam(rcd, dp) },
                    { "frmSecColumn", () => new frmSecColumn(rcd, dp) },
                    { "frmSecFooting", () => new frmSecFooting(rcd, dp) },
                    { "frmSecSlab", () => new frmSecSlab(rcd, dp) },
                    { "frmSecWall", () => new frmSecWall(rcd, dp) },
                    { "frmSectionList", () => new frmSectionList(rcd, dp, main) },
                    { "frmSetDepthCover", () => new frmSetDepthCover(rcd, "柱") },
                    { "frmSetFcStrength", () => new frmSetFcStrength(rcd, "柱") },
                    { "frmSlab", () => new frmSlab(rcd, dp, main) },
                    { "frmSlabOpen", () => new frmSlabOpen(rcd, dp) },
                    { "frmWall", () => new frmWall(rcd, dp, main) },
                    { "frmWallOpen", () => new frmWallOpen(rcd, dp) },
                };

                List<string> failed = new List<string>();
                foreach (KeyValuePair<string, Func<Form>> form in forms)
                {
                    try
                    {
                        // Each form is disposed at once. Only construction and the icon are
                        // checked, and no form is shown.
                        using (Form f = form.Value())
                        {
                            // A null Icon is recorded as a failure, just like an exception.
                            if (f.Icon == null) failed.Add(form.Key + ": no icon");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception's type and message are kept, so Assert.Empty lists each
                        // failing form together with its cause.
                        failed.Add(form.Key + ": " + ex.GetType().Name + " " + ex.Message);
                    }
                }
                Assert.Empty(failed);
            }
        }

        [Fact]
        public void WrittenConfigAndParameterReadBackTheSame()
        {
            // The temp folder without its trailing separator is the value expected to read back.
            string jobFolder = Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);
            // before holds the config as it was found, and it is written back in finally whatever
            // the asserts do.
            Rcd before = new Rcd();
            before.ReadConfig();
            Rcd rcd = new Rcd();
            rcd.MyCompany = "構造設計";
            rcd.MyName = "担当";
            rcd.JobFolder = jobFolder;
            rcd.Cad = CadEnum.Jww;
            try
            {
                rcd.WriteConfig();

                // A new Rcd reads the stored config, so the values checked cannot come from rcd's
                // memory.
                Rcd read = new Rcd();
                read.ReadConfig();
                Assert.Equal("構造設計", read.MyCompany);
                Assert.Equal("担当", read.MyName);
                Assert.Equal(jobFolder, read.JobFolder);
                Assert.Equal(CadEnum.Jww, read.Cad);
            }
            finally
            {
                before.WriteConfig();
            }

            // These parameters are static and shared by every Rcd. Their old values are kept here,
            // then restored and rewritten in finally.
            string fc = Rcd.FcDefault;
            float[] cover = Rcd.CoverDefaultColumn;
            float minLength = Rcd.MinLengthBar;
            bool simplified = Rcd.SlabBarFormSimplified;
            try
            {
                Rcd.FcDefault = "Fc30";
                Rcd.CoverDefaultColumn = new float[] { 50, 45, 40, 35 };
                Rcd.MinLengthBar = 250;
                // Inverting the flag makes the written value differ from the starting one,
                // whatever that value was.
                Rcd.SlabBarFormSimplified = !simplified;
                rcd.WriteParameter();

                // The statics are overwritten with other values before ReadParameter, which proves
                // that the asserted values come from the file.
                Rcd.FcDefault = "Fc21";
                Rcd.CoverDefaultColumn = new float[] { 0, 0, 0, 0 };
                Rcd.MinLengthBar = 0;
                Rcd.SlabBarFormSimplified = simplified;
                rcd.ReadParameter();

                Assert.Equal("Fc30", Rcd.FcDefault);
                Assert.Equal(new float[] { 50, 45, 40, 35 }, Rcd.CoverDefaultColumn);
                Assert.Equal(250f, Rcd.MinLengthBar);
                Assert.Equal(!simplified, Rcd.SlabBarFormSimplified);
                Assert.Equal(11, rcd.ParameterTable.Rows.Count);
            }
            finally
            {
                Rcd.FcDefault = fc;
                Rcd.CoverDefaultColumn = cover;
                Rcd.MinLengthBar = minLength;
                Rcd.SlabBarFormSimplified = simplified;
                rcd.WriteParameter();
            }
        }
    }
}
