/*
 * Sets up the host by pulling in the application, EF Core and SQLite modules. It binds
 * CurrentUserOptions from the "CurrentUser" configuration section, and at startup it creates the
 * database schema if no database exists yet.
 */
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.Sqlite;
using Volo.Abp.Modularity;
using Volo.Abp.Users;
using Zalvotia.Ics.Electric.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric;

[DependsOn(
    typeof(ElectricApplicationModule),
    typeof(ElectricEntityFrameworkCoreModule),
    typeof(AbpEntityFrameworkCoreSqliteModule)
    )]
public class ElectricHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddOptions<CurrentUserOptions>().BindConfiguration("CurrentUser");
    }

    public override void OnApplicationInitialization(IServiceProvider serviceProvider)
    {
        // The DbContext is a scoped service, so it is resolved inside a short-lived scope that is
        // disposed once the schema check ends.
        using var scope = serviceProvider.CreateScope();
        // EnsureCreated builds the schema from the model only when the database is absent and
        // applies no migrations.
        scope.ServiceProvider.GetRequiredService<AbpDbContext>().Database.EnsureCreated();
    }
}
