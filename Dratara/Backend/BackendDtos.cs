/*
 * Plain data classes that Playnite's serializer fills from the backend's JSON replies. Their
 * snake_case property names use the same spelling as the keys in the request bodies built in
 * BackendGames. Non-nullable value members read as 0 or false when a key is absent, while the
 * nullable ones keep absence visible as null.
 */
using System.Collections.Generic;

namespace Dratara.Backend
{
    /// <summary>
    /// Reply of a liveness check; a missing key leaves ok false and pid 0.
    /// </summary>
    public class PingDto
    {
        public bool ok { get; set; }
        public int pid { get; set; }
    }

    public class GameDto
    {
        public int rom_id { get; set; }
        public string title { get; set; }
        public int? platform_id { get; set; }
        public string platform_slug { get; set; }
        public string icon_url { get; set; }
        public string cover_url { get; set; }
        public string background_url { get; set; }

        /// <summary>
        /// Install status fields stay raw strings; nothing in these classes parses state or
        /// compares the two fingerprints.
        /// </summary>
        public string state { get; set; }
        public string install_dir { get; set; }
        public string entry_exe { get; set; }
        public string server_fingerprint { get; set; }
        public string installed_server_fingerprint { get; set; }
        public bool needs_update { get; set; }

        public string summary { get; set; }
        public string platform_display_name { get; set; }
        public string release_date_iso { get; set; }
        /// <summary>
        /// Ratings are nullable so that an unrated game stays null instead of reading as a score of
        /// 0.
        /// </summary>
        public double? total_rating { get; set; }
        public double? aggregated_rating { get; set; }
        public string player_count { get; set; }
        public List<string> genres { get; set; }
        public List<string> companies { get; set; }
        public List<string> developers { get; set; }
        public List<string> game_modes { get; set; }
        public List<string> platforms { get; set; }
        public List<string> screenshots { get; set; }
        public List<string> alternative_names { get; set; }
        public List<AgeRatingDto> age_ratings { get; set; }
        /// <summary>
        /// One entry of age_ratings, nested so it is addressed as GameDto.AgeRatingDto.
        /// </summary>
        public class AgeRatingDto
        {
            public string rating { get; set; }
            public string category { get; set; }
            public string rating_cover_url { get; set; }
        }
        /// <summary>
        /// String-to-string map taken as sent; this class fixes no set of keys.
        /// </summary>
        public Dictionary<string, string> links { get; set; }
    }

    public class PendingInstallDto
    {
        public int rom_id { get; set; }
        public string install_dir { get; set; }
        public string status { get; set; }
        public string session_state { get; set; }
        /// <summary>
        /// Progress counters of an unfinished install; for example bytes_done 250 of bytes_total
        /// 1000 is 25%, and a bytes_total of 0 has to be checked before dividing.
        /// </summary>
        public int total_files { get; set; }
        public int completed_files { get; set; }
        public int failed_files { get; set; }
        public long bytes_total { get; set; }
        public long bytes_done { get; set; }
    }

    public class LaunchInfoDto
    {
        public bool ok { get; set; }
        public int rom_id { get; set; }
        public string exe_path { get; set; }
        public string working_dir { get; set; }
        public List<string> args_list { get; set; }
        public string entry_key { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Typed as object rather than FailureDto, so it holds whatever the deserializer builds for
        /// that field.
        /// </summary>
        public object failure { get; set; }
    }

    public class FailureDto
    {
        public string code { get; set; }
        public string message { get; set; }
        public string detail { get; set; }
    }

    public class JobDto
    {
        public string job_id { get; set; }
        /// <summary>
        /// Nullable, so a job reply without a rom_id yields null rather than 0.
        /// </summary>
        public int? rom_id { get; set; }
        public string job_type { get; set; }
        public string state { get; set; }
        public ProgressSnapshotDto progress { get; set; }
        public FailureDto failure { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Null when the reply omits the flag, which keeps "unknown" apart from false.
        /// </summary>
        public bool? can_pause { get; set; }
    }

    public class ProgressSnapshotDto
    {
        /// <summary>
        /// Both byte counts are nullable, so a job phase without a known size carries null rather
        /// than 0.
        /// </summary>
        public long? bytes_done { get; set; }
        public long? bytes_total { get; set; }
        public string phase { get; set; }
    }

    public class JobResultDto
    {
        /// <summary>
        /// Shared reply of cancel and pause; only the ok flag is read.
        /// </summary>
        public bool ok { get; set; }
    }



    public class PlayOptionDto
    {
        public string key { get; set; }
        public string description { get; set; }
        public string exe_path { get; set; }
        public string working_dir { get; set; }
        public List<string> args { get; set; }
    }

    public class PlayOptionsResponseDto
    {
        public int rom_id { get; set; }
        public bool ok { get; set; }
        /// <summary>
        /// Null if the reply has no options key; failure is filled when ok is false.
        /// </summary>
        public List<PlayOptionDto> options { get; set; }
        public FailureDto failure { get; set; }
    }

    public class VerifyResultDto
    {
        public bool ok { get; set; }
        public bool installed { get; set; }
        public bool playable { get; set; }
        public bool needs_update { get; set; }
        /// <summary>
        /// Counts and lists files that differ from the backend's record; missing_files can be null
        /// when the key is absent.
        /// </summary>
        public int changed_file_count { get; set; }
        public List<string> missing_files { get; set; }
    }
}
