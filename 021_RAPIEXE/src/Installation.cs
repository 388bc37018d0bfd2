/*<?xml version="1.0"?>
<!--
<InstallationList>
  <Installation>
    <Filename>breadcrumbwindow.cab</Filename>
    <FilePath>/Storage Card</FilePath>
    <LocalPath />
  </Installation>
  <Installation>
    <Filename>dfedit.cab</Filename>
    <FilePath>/Storage Card</FilePath>
    <LocalPath />
  </Installation>
</InstallationList>
-->
*/

namespace RAPI_EXE
{
    /// <summary>
    /// One package entry of an XML installation list; property names become element names, so
    /// renaming one breaks existing files.
    /// </summary>
    public class Installation
    {
        public string Filename { get; set; }
        public string FilePath { get; set; }
        public string LocalPath { get; set; }
    }
}
