/*
 * Gives every electric test its own host: a fresh SQLite database file, the electric host module
 * registered and initialised, and helpers to resolve services and withdraw granted permissions.
 * The constructor runs once per test instance, so database, provider and permission list are never
 * shared between tests, and Dispose releases the provider, the pooled connections and the file.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Authorization;
using Volo.Abp.Users;

namespace Zalvotia.Ics.Electric;

public abstract class ElectricTestBase : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file with a unique name, which becomes this test's
    /// database.
    /// </summary>
    private readonly string _databaseFile = Path.GetTempFileName();

    protected IServiceProvider ServiceProvider { get; }

    protected ElectricTestBase()
    {
        // The in-memory source is added last, so its Default connection string overrides any in
        // appsettings.json.
        var services = new ServiceCollection().AddSingleton<IConfiguration>(new ConfigurationBuilder().AddJsonFile("appsettings.json")
            .AddInMemoryCollection([new("ConnectionStrings:Default", $"Data Source={_databaseFile}")]).Build());
        // Subclasses register extra services here, after the application's and before the provider
        // is built.
        AfterAddApplication(services.AddApplication<ElectricHostModule>());
        ServiceProvider = services.BuildServiceProvider();
        ServiceProvider.InitializeApplication();
    }

    protected virtual void AfterAddApplication(IServiceCollection services)
    {
    }

    /// <summary>
    /// A new scope per call, so two resolutions never share a scoped service.
    /// </summary>
    protected T Resolve<T>() => ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Removes the permission from the singleton options, so it stays revoked for every later call
    /// in this test.
    /// </summary>
    protected void Revoke(string permission)
        => ServiceProvider.GetRequiredService<IOptions<CurrentUserOptions>>().Value.GrantedPermissions.Remove(permission);

    protected async Task AssertRefusedWithout(string permission, params Func<Task>[] calls)
    {
        Revoke(permission);
        foreach (var call in calls)
        {
            await Assert.ThrowsAsync<AbpAuthorizationException>(call);
        }
    }

    public void Dispose()
    {
        ((IDisposable)ServiceProvider).Dispose();
        // Pooled connections would keep the database file open and make the delete fail.
        SqliteConnection.ClearAllPools();
        File.Delete(_databaseFile);
    }
}
