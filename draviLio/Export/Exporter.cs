/*
 * Writes a DatabaseComponent to a .hddbcomp file through HDDBExport, either next to the chosen
 * file or zipped for publishing. Both methods return false for null input or on any exception,
 * which is traced rather than thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Sylenix.DentalDB;

namespace draviLio.Export
{
    public static class Exporter
    {
        public static bool ExportContent(DatabaseComponent databaseComponent, string fileName)
        {
            if (databaseComponent is null) return false;
            if (string.IsNullOrEmpty(fileName)) return false;

            try
            {
                // Only the directory and base name of fileName are used, so out\comp.xml exports
                // to out\comp.hddbcomp.
                string componentFileName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".hddbcomp");

                var hddbExport = new HDDBExport();
                hddbExport.OpenFile(componentFileName, true);
                hddbExport.ExportObject(databaseComponent);
                hddbExport.CloseFile();

                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
        }

        public static bool ExportPublishContent(DatabaseComponent databaseComponent, string fileName)
        {
            if (databaseComponent is null) return false;
            if (string.IsNullOrEmpty(fileName)) return false;

            try
            {
                // For out\comp.zip the component is written to out\comp\comp.hddbcomp and zipped
                // to out\comp.zip, so the temporary folder shares the base name.
                string tempDirectory = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "\\");
                string tempFileName = Path.Combine(tempDirectory, Path.GetFileNameWithoutExtension(fileName) + ".hddbcomp");
                string zipFileName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".zip");

                Directory.CreateDirectory(tempDirectory);

                var hddbExport = new HDDBExport();
                hddbExport.OpenFile(tempFileName, true);
                hddbExport.ExportObject(databaseComponent);
                hddbExport.CloseFile();

                // ZipFile.CreateFromDirectory throws if the archive already exists, so an older
                // zip is removed first.
                if (File.Exists(zipFileName))
                {
                    File.Delete(zipFileName);
                }
                // The export is closed before zipping; the archive holds the folder's contents
                // rather than the folder itself, and the folder is deleted once the zip is
                // written.
                ZipFile.CreateFromDirectory(tempDirectory, zipFileName);
                Directory.Delete(tempDirectory, true);

                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
        }
    }
}
