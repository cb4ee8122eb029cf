/*
 * Replaces every character that Path.GetInvalidFileNameChars reports as invalid in a file name
 * with an underscore.
 */
namespace JalsaLia
{
    public static class FileTools
    {
        public static string CleanFileName(string fileName)
        {
            char[] array = System.IO.Path.GetInvalidFileNameChars();

            foreach (char currentChar in array)
            {
                fileName = fileName.Replace(currentChar.ToString(), "_");
            }

            return fileName;
        }
    }
}
