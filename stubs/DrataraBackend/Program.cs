// Replacement for the library plug-in's local backend service, which cannot be had here. A small
// working service on HttpListener, bound to 127.0.0.1, that serves every route the client in
// Dratara/Backend calls. Its games come from games.json beside it (a sync reads the file
// again); its jobs move from queued through running to completed as they are polled, with byte
// progress, and can be paused, resumed, cancelled or fail. Installs, repairs and uninstalls work on
// the install folder on disk, and verify_sync, play-options and launch look at what is there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace DrataraBackend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : BackendService.DefaultPort;
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "games.json");
            using var service = new BackendService(port, dataFile);
            Console.WriteLine($"Backend listening on http://127.0.0.1:{port}/ with the games of {dataFile}");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class BackendService : IDisposable
    {
        public const int DefaultPort = 8765;

        private class Job
        {
            public string Id;
            public string Type;
            public int? RomId;
            public string InstallDir;
            public string State = "queued";
            public long BytesDone;
            public long BytesTotal;
            public object Failure;
            public JsonNode Result;
        }

        private class HttpError(int status, string message) : Exception(message)
        {
            public int Status { get; } = status;
        }

        private static readonly HashSet<string> endedStates = new() { "completed", "failed", "cancelled" };

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFile;
        private readonly Dictionary<string, Job> jobs = new();
        private readonly Dictionary<int, string> installDirs = new();
        private List<JsonObject> games;

        public BackendService(int port, string dataFile)
        {
            this.dataFile = dataFile;
            games = LoadGames();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            _ = Task.Run(ServeAsync);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private List<JsonObject> LoadGames()
        {
            return JsonNode.Parse(File.ReadAllText(dataFile)).AsArray().Select(g => g.AsObject()).ToList();
        }

        private async Task ServeAsync()
        {
            while (listener.IsListening)
            {
                try
                {
                    Respond(await listener.GetContextAsync());
                }
                catch (Exception e) when (listener.IsListening)
                {
                    Console.Error.WriteLine(e);
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private void Respond(HttpListenerContext context)
        {
            var status = 200;
            string reply;
            try
            {
                var text = new StreamReader(context.Request.InputStream).ReadToEnd();
                var body = text.Length > 0 ? JsonNode.Parse(text) as JsonObject : null;
                lock (jobs)
                {
                    reply = JsonSerializer.Serialize(Route(context.Request.HttpMethod, context.Request.Url.AbsolutePath.Trim('/').Split('/'), body));
                }
            }
            catch (Exception e)
            {
                status = e is HttpError error ? error.Status : 400;
                reply = e.Message;
            }

            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(reply));
            context.Response.Close();
        }

        private object Route(string method, string[] path, JsonObject body)
        {
            var id = path.Length > 1 ? path[1] : null;
            var route = method + " " + string.Join("/", path.Select((p, i) => i == 1 && path[0] != "installs" ? "{id}" : p));
            var installDir = (string)body?["install_dir"];
            switch (route)
            {
                case "GET games":
                    return games.Select(GameJson).ToList();
                case "GET games/{id}":
                    return GameJson(FindGame(id));
                case "POST sync":
                    return new { job_id = StartJob("sync", null, null, 0).Id };
                case "GET sync/{id}/result":
                    var sync = FindJob(id);
                    if (sync.Type != "sync" || sync.State != "completed")
                    {
                        throw new HttpError(409, $"job {id} is no completed sync");
                    }

                    return sync.Result;
                case "POST games/{id}/install_resumable":
                    return new { job_id = StartJob("install", FindGame(id), installDir, (long)FindGame(id)["size_bytes"]).Id };
                case "POST games/{id}/resume_install":
                    var paused = jobs.Values.FirstOrDefault(j => j.Type == "install" && j.RomId == int.Parse(id) && j.State == "paused");
                    if (paused == null)
                    {
                        return new { job_id = StartJob("install", FindGame(id), installDir, (long)FindGame(id)["size_bytes"]).Id };
                    }

                    paused.State = "running";
                    return new { job_id = paused.Id };
                case "POST games/{id}/cancel_install":
                    var active = jobs.Values.Where(j => j.Type == "install" && j.RomId == int.Parse(id) && !endedStates.Contains(j.State)).ToList();
                    active.ForEach(j => j.State = "cancelled");
                    return new { ok = active.Count > 0 };
                case "GET installs/pending":
                    return jobs.Values.Where(j => j.Type == "install" && !endedStates.Contains(j.State)).Select(j => new
                    {
                        rom_id = j.RomId,
                        install_dir = j.InstallDir,
                        status = j.State,
                        session_state = j.State,
                        total_files = 1,
                        completed_files = 0,
                        failed_files = 0,
                        bytes_total = j.BytesTotal,
                        bytes_done = j.BytesDone
                    }).ToList();
                case "POST games/{id}/play-options":
                    return PlayOptions(FindGame(id), installDir);
                case "POST games/{id}/verify_sync":
                    return VerifySync(FindGame(id), installDir);
                case "POST games/{id}/launch":
                    return Launch(FindGame(id), installDir, (string)body?["entry_key"]);
                case "POST games/{id}/update":
                case "POST games/{id}/verify":
                case "POST games/{id}/repair":
                case "POST games/{id}/uninstall":
                    var game = FindGame(id);
                    return new { job_id = StartJob(path[2], game, installDir ?? installDirs.GetValueOrDefault((int)game["rom_id"]), (long)game["size_bytes"]).Id };
                case "GET jobs/{id}":
                    var job = FindJob(id);
                    Advance(job);
                    return JobJson(job);
                case "POST jobs/{id}/pause":
                    var toPause = FindJob(id);
                    if (!CanPause(toPause))
                    {
                        return new { ok = false };
                    }

                    toPause.State = "paused";
                    return new { ok = true };
                case "POST jobs/{id}/cancel":
                    var toCancel = FindJob(id);
                    if (endedStates.Contains(toCancel.State))
                    {
                        return new { ok = false };
                    }

                    toCancel.State = "cancelled";
                    return new { ok = true };
                default:
                    throw new HttpError(404, $"no route for {method} /{string.Join("/", path)}");
            }
        }

        private JsonObject FindGame(string id)
        {
            return games.FirstOrDefault(g => ((int)g["rom_id"]).ToString() == id) ?? throw new HttpError(404, $"game {id} not found");
        }

        private Job FindJob(string id)
        {
            return jobs.GetValueOrDefault(id) ?? throw new HttpError(404, $"job {id} not found");
        }

        private Job StartJob(string type, JsonObject game, string installDir, long bytesTotal)
        {
            var job = new Job
            {
                Id = "job-" + (jobs.Count + 1),
                Type = type,
                RomId = (int?)game?["rom_id"],
                InstallDir = installDir,
                BytesTotal = bytesTotal
            };
            jobs[job.Id] = job;
            return job;
        }

        private static bool CanPause(Job job)
        {
            return job.Type == "install" && (job.State == "queued" || job.State == "running");
        }

        /// <summary>
        /// Each poll moves a job one step: queued to running, then a quarter of its bytes at a time,
        /// and when all bytes are done it does its work and completes, or fails with the reason.
        /// </summary>
        private void Advance(Job job)
        {
            if (job.State == "queued")
            {
                job.State = "running";
            }
            else if (job.State == "running")
            {
                job.BytesDone = Math.Min(job.BytesTotal, job.BytesDone + Math.Max(1, job.BytesTotal / 4));
                if (job.BytesDone < job.BytesTotal)
                {
                    return;
                }

                try
                {
                    job.Result = Finish(job);
                    job.State = "completed";
                }
                catch (Exception e)
                {
                    job.State = "failed";
                    job.Failure = new { code = job.Type + "_failed", message = e.Message, detail = e.GetType().Name };
                }
            }
        }

        private JsonNode Finish(Job job)
        {
            if (job.Type == "sync")
            {
                games = LoadGames();
                return JsonSerializer.SerializeToNode(games.Select(GameJson).ToList());
            }

            var game = FindGame(job.RomId.ToString());
            if (string.IsNullOrWhiteSpace(job.InstallDir))
            {
                throw new InvalidOperationException($"{game["title"]} is not installed");
            }

            var entry = Path.Combine(job.InstallDir, (string)game["entry_exe"]);
            switch (job.Type)
            {
                case "install":
                case "update":
                case "repair":
                    if (job.Type != "install" && !Directory.Exists(job.InstallDir))
                    {
                        throw new InvalidOperationException($"{job.InstallDir} does not exist");
                    }

                    Directory.CreateDirectory(job.InstallDir);
                    File.WriteAllText(entry, $"{game["title"]} ({job.Type})");
                    installDirs[(int)game["rom_id"]] = job.InstallDir;
                    break;
                case "verify":
                    if (!File.Exists(entry))
                    {
                        throw new InvalidOperationException($"missing file {entry}");
                    }

                    break;
                case "uninstall":
                    if (!Directory.Exists(job.InstallDir))
                    {
                        throw new InvalidOperationException($"{job.InstallDir} does not exist");
                    }

                    Directory.Delete(job.InstallDir, true);
                    installDirs.Remove((int)game["rom_id"]);
                    break;
            }

            return null;
        }

        private JsonObject GameJson(JsonObject game)
        {
            var json = game.DeepClone().AsObject();
            var installDir = installDirs.GetValueOrDefault((int)game["rom_id"]);
            var installed = installDir != null && File.Exists(Path.Combine(installDir, (string)game["entry_exe"]));
            json["state"] = installed ? "installed" : "not_installed";
            json["install_dir"] = installDir;
            json["needs_update"] = false;
            return json;
        }

        private static object JobJson(Job job)
        {
            return new
            {
                job_id = job.Id,
                rom_id = job.RomId,
                job_type = job.Type,
                state = job.State,
                progress = new { bytes_done = job.BytesDone, bytes_total = job.BytesTotal, phase = job.State == "running" ? job.Type : job.State },
                failure = job.Failure,
                message = job.State == "failed" ? $"{job.Type} failed" : null,
                can_pause = CanPause(job)
            };
        }

        private static object NotPlayable(string entry)
        {
            return new { code = "not_installed", message = $"{entry} does not exist", detail = (string)null };
        }

        private static object PlayOptions(JsonObject game, string installDir)
        {
            var entry = Path.Combine(installDir ?? "", (string)game["entry_exe"]);
            var ok = installDir != null && File.Exists(entry);
            return new
            {
                rom_id = (int)game["rom_id"],
                ok,
                options = ok ? new[] { new { key = "main", description = (string)game["title"], exe_path = entry, working_dir = installDir, args = new string[0] } } : new object[0],
                failure = ok ? null : NotPlayable(entry)
            };
        }

        private static object VerifySync(JsonObject game, string installDir)
        {
            var installed = installDir != null && Directory.Exists(installDir);
            var playable = installed && File.Exists(Path.Combine(installDir, (string)game["entry_exe"]));
            return new
            {
                ok = playable,
                installed,
                playable,
                needs_update = false,
                changed_file_count = 0,
                missing_files = playable ? new string[0] : new[] { (string)game["entry_exe"] }
            };
        }

        private static object Launch(JsonObject game, string installDir, string entryKey)
        {
            var entry = Path.Combine(installDir ?? "", (string)game["entry_exe"]);
            var ok = installDir != null && File.Exists(entry);
            return new
            {
                ok,
                rom_id = (int)game["rom_id"],
                exe_path = ok ? entry : null,
                working_dir = ok ? installDir : null,
                args_list = new string[0],
                entry_key = entryKey ?? "main",
                description = (string)game["title"],
                failure = ok ? null : NotPlayable(entry)
            };
        }
    }
}
