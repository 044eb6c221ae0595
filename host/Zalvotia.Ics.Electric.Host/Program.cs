/*
 * Serves POST /api/{service}/{method} by reflection. It finds a type in the application module's
 * assembly by simple name and a method on it by name, binds arguments from a JSON object body by
 * parameter name, and invokes the method on the instance resolved from request services.
 */
using System.Reflection;
using System.Text.Json;
using Volo.Abp;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.Electric;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<ElectricHostModule>();
var app = builder.Build();
app.Services.InitializeApplication();

app.MapPost("/api/{service}/{method}", async (string service, string method, HttpContext context) =>
{
    // The first type with a matching simple name wins, whatever its namespace.
    var type = typeof(ElectricApplicationModule).Assembly.GetTypes().FirstOrDefault(t => t.Name == service);
    var methodInfo = type?.GetMethod(method);
    if (methodInfo == null)
    {
        return Results.NotFound();
    }
    // A missing or zero content length, as with a chunked body, yields no arguments.
    var body = context.Request.ContentLength > 0 ? await JsonSerializer.DeserializeAsync<Dictionary<string, JsonElement>>(context.Request.Body) : [];
    // Matching ignores case, so "clientId" binds ClientId, while keys that differ only in case
    // throw here.
    var values = new Dictionary<string, JsonElement>(body, StringComparer.OrdinalIgnoreCase);
    var arguments = methodInfo.GetParameters()
        .Select(p => values.TryGetValue(p.Name, out var value) ? value.Deserialize(p.ParameterType, JsonSerializerOptions.Web) : null).ToArray();
    try
    {
        // DoNotWrapExceptions lets the original exception reach the filter below, which a
        // TargetInvocationException would hide.
        var task = (Task)methodInfo.Invoke(context.RequestServices.GetRequiredService(type), BindingFlags.DoNotWrapExceptions, null, arguments, null);
        await task;
        return Results.Json(methodInfo.ReturnType.IsGenericType ? ((dynamic)task).Result : null);
    }
    catch (Exception e) when (e is UserFriendlyException or EntityNotFoundException or AbpAuthorizationException)
    {
        // Other exceptions are not caught here.
        return Results.Json(new { error = e.Message }, statusCode: e is UserFriendlyException ? 400 : e is EntityNotFoundException ? 404 : 403);
    }
});

app.Run();
