using System;
using System.IO;
using System.IO.Compression;

namespace Web
{
    public class ZipTools
    {
        /// <summary>
        /// Compresse un fichier en un Zip
        /// </summary>
        /// <param name="sourceFullFilename">Fichier source</param>
        /// <param name="newName">Nouveau nom du fichier dans le Zip - si null alors le nom du fichier source est utilisé</param>
        /// <returns>Fichier Zip généré</returns>
        public static string Compress(string sourceFullFilename, string newName = "")
        {
            string AppDir = Path.GetDirectoryName(sourceFullFilename);
            string zipPath = Path.GetFullPath(Path.Combine(AppDir, Path.GetFileNameWithoutExtension(sourceFullFilename) + ".zip"));
            // The zip must resolve inside the source folder; otherwise nothing is written, but the
            // path is still returned.
            if (zipPath.StartsWith(AppDir, StringComparison.Ordinal)) // canonical
            {
                using (FileStream RightStream = new FileStream(zipPath, FileMode.Create))
                {
                    // leaveOpen is true, and the outer using closes the stream after the archive
                    // has written its central directory.
                    using (ZipArchive archive = new ZipArchive(RightStream, ZipArchiveMode.Create, true))
                    {
                        // Récupérer juste le nom du fichier sans le repertoire
                        if (string.IsNullOrEmpty(newName))
                            newName = Path.GetFileName(sourceFullFilename);

                        archive.CreateEntryFromFile(sourceFullFilename, newName);
                    }
                }
            }
            return zipPath;
        }

        /// <summary>
        /// Décompression d'un Zip en fichiers
        /// </summary>
        /// <param name="sourceFullFilename">Fichier Zip source</param>
        /// <param name="destinationFilenameFormat">Format du fichier à générer</param>
        /// <param name="fileType">Si non null alors on va décompresser que les fichiers du type souhaité</param>
        /// <returns>premier fichier généré correspondant si trouvé avec le 'fileType' précisé</returns>
        public static string Decompress(string sourceFullFilename, string destinationFilenameFormat, eFileType fileType = eFileType.NotDefined)
        {
            string filenameResult = string.Empty;
            using (var archive = ZipFile.OpenRead(sourceFullFilename))
            {
                foreach (var entry in archive.Entries)
                {
                    // Entry names are matched only by file type; with NotDefined, the first
                    // extractable entry is taken.
                    if (fileType == eFileType.NotDefined || Global.GetFileType(entry.FullName) == fileType)
                    {
                        string destdir = Path.GetDirectoryName(sourceFullFilename);
                        // The entry name fills {0} in the format, so a format without {0} sends
                        // every entry to the same file.
                        string destinationPath = Path.GetFullPath(Path.Combine(destdir, string.Format(destinationFilenameFormat, entry.FullName)));

                        // Paths that escape the zip's folder through ".." or rooted names are
                        // skipped.
                        if (destinationPath.StartsWith(destdir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal)
                            && !string.IsNullOrEmpty(entry.Name))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                            entry.ExtractToFile(destinationPath, true);
                            if (File.Exists(destinationPath))
                            {
                                filenameResult = destinationPath;
                                // Only the first matching entry is extracted; the rest stay in the
                                // archive.
                                break;
                            }
                        }
                    }
                }
            }
            return (filenameResult);
        }
    }
}
