/*
 * Holds one row of the drive grid: a drive name and whether it is checked.
 */
namespace SearchFileName
{
    public class DatagridviewObject
    {
        public bool checkValue { get; set; }
        public string drivename { get; set; }
    }
}
