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
    var serviceType = typeof(ElectricApplicationModule).Assembly.GetTypes().FirstOrDefault(t => t.Name == service);
    var methodInfo = serviceType?.GetMethods().FirstOrDefault(m => m.Name == method);
    var instance = serviceType == null ? null : context.RequestServices.GetService(serviceType);
    if (methodInfo == null || instance == null)
    {
        return Results.NotFound();
    }

    var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
    var values = new Dictionary<string, JsonElement>(
        string.IsNullOrWhiteSpace(body) ? [] : JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(body), StringComparer.OrdinalIgnoreCase);
    var arguments = methodInfo.GetParameters()
        .Select(p => values.TryGetValue(p.Name!, out var value) ? value.Deserialize(p.ParameterType, JsonSerializerOptions.Web) : null)
        .ToArray();
    try
    {
        var task = (Task)methodInfo.Invoke(instance, BindingFlags.DoNotWrapExceptions, null, arguments, null)!;
        await task;
        return Results.Json(methodInfo.ReturnType.IsGenericType ? task.GetType().GetProperty("Result")!.GetValue(task) : null);
    }
    catch (Exception exception) when (exception is UserFriendlyException or EntityNotFoundException or AbpAuthorizationException)
    {
        var statusCode = exception switch { UserFriendlyException => 400, EntityNotFoundException => 404, _ => 403 };
        return Results.Json(new { error = exception.Message }, statusCode: statusCode);
    }
});

app.Run();
