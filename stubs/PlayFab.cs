// Stand-in for the PlayFab client SDK (the game's server and sign-in): only the client calls the game makes,
// answered from a small local store instead of the network. The store is a JSON file, store.json, in the folder
// named by env GAME_PLAYFAB_DIR (default ./playfab), re-read on every call:
//   { "titleData": { "ver": "1", "ban": "id1&id2", ... },
//     "players": [ { "playFabId": "...", "customId": "...", "displayName": "...", "statistics": { "NewMaxStage": 12 } } ] }
// Callbacks are called synchronously; null callbacks are skipped. The logged-in player is kept in memory per process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using PlayFab.ClientModels;

namespace PlayFab
{
    /// <summary>
    /// This enum has only four members, numbered 0 to 3 by declaration order, while the real SDK's
    /// error codes carry service-defined numbers starting at 1000 for InvalidParams, so their
    /// numeric values differ.
    /// </summary>
    public enum PlayFabErrorCode
    {
        InvalidParams,
        AccountNotFound,
        NameNotAvailable,
        NotAuthenticated,
    }

    public class PlayFabError
    {
        public int HttpCode;
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails;

        public string GenerateErrorReport()
        {
            string report = ErrorMessage ?? string.Empty;
            if (ErrorDetails != null)
            {
                foreach (KeyValuePair<string, List<string>> pair in ErrorDetails)
                    report += "\n" + pair.Key + ": " + string.Join(", ", pair.Value ?? new List<string>());
            }
            return report;
        }
    }

    public static class PlayFabClientAPI
    {
        static readonly object s_lock = new object();
        static string s_playFabId;   // the logged-in player, null when logged out

        /// <summary>Logs the client out (the next IsClientLoggedIn answers false).</summary>
        public static void ForgetAllCredentials()
        {
            lock (s_lock) s_playFabId = null;
        }

        /// <summary>True after a successful login, as long as that player is in the current store.</summary>
        public static bool IsClientLoggedIn()
        {
            lock (s_lock) return CurrentPlayer(Store.Load()) != null;
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback,
            Action<PlayFabError> errorCallback)
        {
            Call<LoginResult>(false, resultCallback, errorCallback, (store, me) =>
            {
                // request.TitleId is never read here, while the real service uses it to pick the
                // title; any CustomId logs in, and with CreateAccount true an unknown one gets a
                // new player.
                if (request == null || string.IsNullOrEmpty(request.CustomId))
                    return (null, InvalidParams("CustomId", "The CustomId field is required."));
                StorePlayer player = store.Players.FirstOrDefault(p => p.CustomId == request.CustomId);
                bool created = false;
                if (player == null && request.CreateAccount == true)
                {
                    player = new StorePlayer { PlayFabId = store.NewPlayFabId(), CustomId = request.CustomId };
                    store.Players.Add(player);
                    store.Save();
                    created = true;
                }
                if (player == null)
                    return (null, Fail(400, PlayFabErrorCode.AccountNotFound, "User not found"));
                s_playFabId = player.PlayFabId;
                return (new LoginResult { PlayFabId = player.PlayFabId, NewlyCreated = created }, null);
            });
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request,
            Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call<UpdateUserTitleDisplayNameResult>(true, resultCallback, errorCallback, (store, me) =>
            {
                if (request == null || string.IsNullOrEmpty(request.DisplayName))
                    return (null, InvalidParams("DisplayName", "The DisplayName field is required."));
                if (store.Players.Any(p => p != me && p.DisplayName == request.DisplayName))
                    return (null, Fail(400, PlayFabErrorCode.NameNotAvailable, "Name not available"));
                me.DisplayName = request.DisplayName;
                store.Save();
                return (new UpdateUserTitleDisplayNameResult { DisplayName = me.DisplayName }, null);
            });
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback,
            Action<PlayFabError> errorCallback)
        {
            // The real GetTitleDataRequest can name Keys to fetch; this stub's request has none,
            // and every title data entry is always returned.
            Call<GetTitleDataResult>(true, resultCallback, errorCallback, (store, me) =>
            {
                var data = new Dictionary<string, string>();
                foreach (KeyValuePair<string, JsonElement> pair in store.TitleData)
                    data[pair.Key] = pair.Value.ValueKind == JsonValueKind.String ? pair.Value.GetString() : pair.Value.GetRawText();
                return (new GetTitleDataResult { Data = data }, null);
            });
        }

        /// <summary>Stores each value as sent (not the maximum), per player and statistic name.</summary>
        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request,
            Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call<UpdatePlayerStatisticsResult>(true, resultCallback, errorCallback, (store, me) =>
            {
                if (request == null || request.Statistics == null || request.Statistics.Any(s => s == null || string.IsNullOrEmpty(s.StatisticName)))
                    return (null, InvalidParams("Statistics", "Each statistic needs a StatisticName."));
                // StatisticUpdate.Version is ignored in this stub, while the real service uses it
                // to address a statistic version.
                foreach (StatisticUpdate update in request.Statistics)
                    me.Statistics[update.StatisticName] = update.Value;
                store.Save();
                return (new UpdatePlayerStatisticsResult(), null);
            });
        }

        /// <summary>Players holding the statistic, highest value first (ties: earlier player in the store first).</summary>
        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback,
            Action<PlayFabError> errorCallback)
        {
            Call<GetLeaderboardResult>(true, resultCallback, errorCallback, (store, me) =>
            {
                if (request == null || string.IsNullOrEmpty(request.StatisticName))
                    return (null, InvalidParams("StatisticName", "The StatisticName field is required."));
                List<PlayerLeaderboardEntry> board = Ranking(store, request.StatisticName, null);
                int start = Math.Max(0, request.StartPosition);
                // Only negatives are clamped here, with no upper cap; the real service caps
                // MaxResultsCount at 100.
                int count = Math.Max(0, request.MaxResultsCount ?? DefaultMaxResults);
                return (new GetLeaderboardResult { Leaderboard = board.Skip(start).Take(count).ToList() }, null);
            });
        }

        /// <summary>A window of the ranking around the player (the logged-in one when PlayFabId is empty).
        /// A player without the statistic is ranked after all who have it, with value 0.</summary>
        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request,
            Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call<GetLeaderboardAroundPlayerResult>(true, resultCallback, errorCallback, (store, me) =>
            {
                if (request == null || string.IsNullOrEmpty(request.StatisticName))
                    return (null, InvalidParams("StatisticName", "The StatisticName field is required."));
                StorePlayer target = string.IsNullOrEmpty(request.PlayFabId) ? me : store.Players.FirstOrDefault(p => p.PlayFabId == request.PlayFabId);
                if (target == null)
                    return (null, Fail(400, PlayFabErrorCode.AccountNotFound, "User not found"));
                List<PlayerLeaderboardEntry> board = Ranking(store, request.StatisticName, target);
                int index = board.FindIndex(e => e.PlayFabId == target.PlayFabId);
                int count = Math.Max(0, Math.Min(request.MaxResultsCount ?? DefaultMaxResults, board.Count));
                int start = Math.Max(0, Math.Min(index - (count - 1) / 2, board.Count - count));
                return (new GetLeaderboardAroundPlayerResult { Leaderboard = board.Skip(start).Take(count).ToList() }, null);
            });
        }

        // One call on the store, under the lock: with needsLogin and no player logged in it answers NotLoggedIn,
        // else what the body gives. The callback is called outside the lock, so it may call the API again.
        static void Call<T>(bool needsLogin, Action<T> resultCallback, Action<PlayFabError> errorCallback,
            Func<Store, StorePlayer, (T, PlayFabError)> body) where T : class
        {
            T result = null;
            PlayFabError error = null;
            lock (s_lock)
            {
                Store store = Store.Load();
                StorePlayer me = CurrentPlayer(store);
                // Without a login the error goes to errorCallback in this stub, while the real SDK
                // throws a PlayFabException before sending the call.
                if (needsLogin && me == null)
                    error = NotLoggedIn();
                else
                    (result, error) = body(store, me);
            }
            // The callback runs before the API method returns, while the real SDK invokes it
            // later, after the web request completes.
            if (error != null) errorCallback?.Invoke(error);
            else resultCallback?.Invoke(result);
        }

        const int DefaultMaxResults = 10;

        static List<PlayerLeaderboardEntry> Ranking(Store store, string statisticName, StorePlayer alwaysInclude)
        {
            var holders = store.Players
                .Select((p, order) => (p, order))
                .Where(x => x.p.Statistics.ContainsKey(statisticName))
                .OrderByDescending(x => x.p.Statistics[statisticName])
                .ThenBy(x => x.order)
                .Select(x => x.p)
                .ToList();
            if (alwaysInclude != null && !holders.Contains(alwaysInclude))
                holders.Add(alwaysInclude);
            var board = new List<PlayerLeaderboardEntry>();
            for (int i = 0; i < holders.Count; i++)
            {
                StorePlayer p = holders[i];
                p.Statistics.TryGetValue(statisticName, out int value);
                board.Add(new PlayerLeaderboardEntry { DisplayName = p.DisplayName, StatValue = value, PlayFabId = p.PlayFabId, Position = i });
            }
            return board;
        }

        static StorePlayer CurrentPlayer(Store store)
        {
            if (s_playFabId == null) return null;
            return store.Players.FirstOrDefault(p => p.PlayFabId == s_playFabId);
        }

        static PlayFabError Fail(int httpCode, PlayFabErrorCode code, string message)
        {
            return new PlayFabError { HttpCode = httpCode, Error = code, ErrorMessage = message };
        }

        static PlayFabError NotLoggedIn()
        {
            return Fail(401, PlayFabErrorCode.NotAuthenticated, "Must be logged in to call this method");
        }

        static PlayFabError InvalidParams(string field, string detail)
        {
            PlayFabError error = Fail(400, PlayFabErrorCode.InvalidParams, "Invalid input parameters");
            error.ErrorDetails = new Dictionary<string, List<string>> { { field, new List<string> { detail } } };
            return error;
        }
    }

    // The local store file (see the top of this file).
    internal sealed class Store
    {
        [JsonPropertyName("titleData")] public Dictionary<string, JsonElement> TitleData { get; set; } = new Dictionary<string, JsonElement>();
        [JsonPropertyName("players")] public List<StorePlayer> Players { get; set; } = new List<StorePlayer>();

        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static string FilePath()
        {
            string dir = Environment.GetEnvironmentVariable("GAME_PLAYFAB_DIR");
            if (string.IsNullOrEmpty(dir)) dir = "playfab";
            return Path.Combine(dir, "store.json");
        }

        public static Store Load()
        {
            string path = FilePath();
            Store store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), Options) : null;
            store ??= new Store();
            store.TitleData ??= new Dictionary<string, JsonElement>();
            store.Players ??= new List<StorePlayer>();
            store.Players.RemoveAll(p => p == null);
            foreach (StorePlayer p in store.Players) p.Statistics ??= new Dictionary<string, int>();
            return store;
        }

        public void Save()
        {
            string path = FilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            string temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(this, Options));
            File.Move(temp, path, true);
        }

        // 16 upper-case hex digits like PlayFab ids; the first free number from 1, so ids are deterministic.
        public string NewPlayFabId()
        {
            for (long n = 1; ; n++)
            {
                string id = n.ToString("X16");
                if (!Players.Any(p => p.PlayFabId == id)) return id;
            }
        }
    }

    internal sealed class StorePlayer
    {
        [JsonPropertyName("playFabId")] public string PlayFabId { get; set; }
        [JsonPropertyName("customId")] public string CustomId { get; set; }
        [JsonPropertyName("displayName")] public string DisplayName { get; set; }
        [JsonPropertyName("statistics")] public Dictionary<string, int> Statistics { get; set; } = new Dictionary<string, int>();
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public string TitleId;
        public bool? CreateAccount;
        public string CustomId;
    }

    public class LoginResult
    {
        public string PlayFabId;
        public bool NewlyCreated;
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }

    public class GetTitleDataRequest
    {
    }

    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }

    public class StatisticUpdate
    {
        public string StatisticName;
        public uint? Version;
        public int Value;
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    public class UpdatePlayerStatisticsResult
    {
    }

    public class PlayerLeaderboardEntry
    {
        public string DisplayName;
        public int StatValue;
        public string PlayFabId;
        public int Position;
    }

    public class GetLeaderboardRequest
    {
        public string StatisticName;
        public int StartPosition;
        public int? MaxResultsCount;
    }

    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }

    public class GetLeaderboardAroundPlayerRequest
    {
        public string PlayFabId;
        public string StatisticName;
        public int? MaxResultsCount;
    }

    public class GetLeaderboardAroundPlayerResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }
}

namespace PlayFab.MultiplayerModels
{
    // Imported by src/sceneMenu.cs but unused: this only gives the namespace a member.
    internal static class NamespacePlaceholder
    {
    }
}
