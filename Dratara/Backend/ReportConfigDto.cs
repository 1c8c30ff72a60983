/*
 * Holds a report url and a region, both as plain strings.
 */
namespace Dratara.Backend
{
    public class ReportConfigDto
    {
        public string url { get; set; }
        public string region { get; set; }
    }
}
