// Stand-in for Firebase Cloud Messaging (a server that sends to other machines; not rebuilt): the OAuth token endpoint a service-account credential posts its signed assertion to (/token) and the FCM v1 send endpoint (/v1/projects/{project}/messages:send). Accepted messages are kept, not delivered, and listed at GET /v1/projects/{project}/messages.
using System;
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace WebApis
{
    /// <summary>
    /// Generates a service account at start (a new RSA key each time) and writes its JSON key file,
    /// whose token_uri points here. A token is issued only for an assertion signed with that key
    /// for that account and not expired; a send needs an issued token and the account's project.
    /// </summary>
    public class FcmApi
    {
        public const string TokenPath = "/token";
        public const string ProjectsPrefix = "/v1/projects/";
        public const string ProjectId = "push-stand-in";
        private const string ClientEmail = "sender@" + ProjectId + ".iam.gserviceaccount.com";

        private readonly RSA _key = RSA.Create(2048);
        private readonly ConcurrentDictionary<string, DateTime> _tokens = new ConcurrentDictionary<string, DateTime>();
        private readonly List<JsonObject> _messages = new List<JsonObject>();

        public FcmApi(string serviceAccountFile, string baseUrl)
        {
            var account = new JsonObject
            {
                ["type"] = "service_account",
                ["project_id"] = ProjectId,
                ["private_key_id"] = Convert.ToHexStringLower(SHA256.HashData(_key.ExportSubjectPublicKeyInfo())).Substring(0, 40),
                ["private_key"] = _key.ExportPkcs8PrivateKeyPem() + "\n",
                ["client_email"] = ClientEmail,
                ["client_id"] = "1",
                ["token_uri"] = baseUrl + TokenPath,
            };
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(serviceAccountFile)));
            File.WriteAllText(serviceAccountFile, account.ToJsonString());
            if (!OperatingSystem.IsWindows())
            {
                File.SetUnixFileMode(serviceAccountFile, UnixFileMode.UserRead | UnixFileMode.UserWrite);
            }
        }

        /// <summary>The jwt-bearer grant: answers an access token that lasts an hour.</summary>
        public ApiResponse Token(ApiRequest request)
        {
            var form = System.Web.HttpUtility.ParseQueryString(request.Body);
            if (request.Method != "POST" || form["grant_type"] != "urn:ietf:params:oauth:grant-type:jwt-bearer")
            {
                return TokenError("unsupported_grant_type", "Invalid grant_type.");
            }
            string[] parts = (form["assertion"] ?? "").Split('.');
            JsonNode claims;
            try
            {
                if (parts.Length != 3 || (string)JsonNode.Parse(Base64Url.DecodeFromChars(parts[0]))["alg"] != "RS256"
                    || !_key.VerifyData(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]), Base64Url.DecodeFromChars(parts[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                {
                    return TokenError("invalid_grant", "Invalid JWT Signature.");
                }
                claims = JsonNode.Parse(Base64Url.DecodeFromChars(parts[1]));
            }
            catch (Exception ex) when (ex is FormatException || ex is System.Text.Json.JsonException)
            {
                return TokenError("invalid_grant", "Invalid JWT.");
            }
            // Only iss and exp are checked here, and exp only for not having passed. Google's
            // token endpoint also requires aud to equal the token_uri, an iat, a scope, and an exp
            // at most an hour after iat.
            if ((string)claims["iss"] != ClientEmail)
            {
                return TokenError("invalid_grant", "Invalid issuer.");
            }
            if (DateTimeOffset.FromUnixTimeSeconds((long?)claims["exp"] ?? 0) < DateTimeOffset.UtcNow)
            {
                return TokenError("invalid_grant", "Invalid JWT: Token must be a short-lived token and in a reasonable timeframe.");
            }

            string token = "ya29." + Convert.ToHexStringLower(SHA256.HashData(Encoding.ASCII.GetBytes(parts[2])));
            _tokens[token] = DateTime.UtcNow.AddHours(1);
            var answer = new JsonObject { ["access_token"] = token, ["expires_in"] = 3600, ["token_type"] = "Bearer" };
            return ApiResponse.Text(200, answer.ToJsonString(), "application/json; charset=utf-8");
        }

        /// <summary>
        /// POST {project}/messages:send keeps a message sent to exactly one topic, token or
        /// condition and answers its name; GET {project}/messages lists the kept ones.
        /// </summary>
        public ApiResponse Answer(ApiRequest request)
        {
            string rest = request.Path.Substring(ProjectsPrefix.Length);
            int slash = rest.IndexOf('/');
            string project = slash < 0 ? rest : rest.Substring(0, slash);
            string action = slash < 0 ? "" : rest.Substring(slash + 1);
            if (request.Method == "GET" && action == "messages")
            {
                lock (_messages)
                {
                    return ApiResponse.Text(200, new JsonObject { ["messages"] = new JsonArray(_messages.ConvertAll(m => (JsonNode)m.DeepClone()).ToArray()) }.ToJsonString(), "application/json; charset=UTF-8");
                }
            }
            if (request.Method != "POST" || action != "messages:send")
            {
                return Error(404, "NOT_FOUND", "Not found: " + request.Path);
            }
            string auth = request.Authorization ?? "";
            // Any token that Token issued is accepted for an hour, whatever scope its assertion
            // named.
            if (!auth.StartsWith("Bearer ") || !_tokens.TryGetValue(auth.Substring(7), out DateTime expires) || expires < DateTime.UtcNow)
            {
                return Error(401, "UNAUTHENTICATED", "Request had invalid authentication credentials.");
            }
            if (project != ProjectId)
            {
                return Error(403, "PERMISSION_DENIED", "SenderId mismatch");
            }

            JsonObject message;
            try
            {
                message = JsonNode.Parse(request.Body)?["message"] as JsonObject;
            }
            catch (System.Text.Json.JsonException)
            {
                message = null;
            }
            // Only the number of targets is checked. Any token string is kept here, while the real
            // FCM v1 endpoint rejects a registration token it does not know.
            int targets = 0;
            foreach (string target in new[] { "topic", "token", "condition" })
            {
                targets += message?[target] is null ? 0 : 1;
            }
            if (targets != 1)
            {
                return Error(400, "INVALID_ARGUMENT", "The message must have exactly one of topic, token or condition.");
            }

            lock (_messages)
            {
                string id = (_messages.Count + 1) + ":" + Noise.Hash(request.Body).ToString("x8");
                string name = $"projects/{project}/messages/{id}";
                _messages.Add(new JsonObject { ["name"] = name, ["message"] = message.DeepClone() });
                return ApiResponse.Text(200, new JsonObject { ["name"] = name }.ToJsonString(), "application/json; charset=UTF-8");
            }
        }

        private static ApiResponse TokenError(string error, string description)
        {
            var answer = new JsonObject { ["error"] = error, ["error_description"] = description };
            return ApiResponse.Text(400, answer.ToJsonString(), "application/json; charset=utf-8");
        }

        private static ApiResponse Error(int code, string status, string message)
        {
            var answer = new JsonObject { ["error"] = new JsonObject { ["code"] = code, ["message"] = message, ["status"] = status } };
            return ApiResponse.Text(code, answer.ToJsonString(), "application/json; charset=UTF-8");
        }
    }
}
