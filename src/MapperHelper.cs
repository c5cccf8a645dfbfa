/*
 * Builds a single AutoMapper mapper from the profiles in the entry assembly on first use and
 * exposes it through Map extensions. ProfileHelper is a base for such profiles.
 */
using AutoMapper;
using System.Reflection;

namespace ClassHelper
{
    public static class MapperHelper
    {
        static MapperHelper()
        {
            var config = new MapperConfiguration(configure =>
            {
                // Profiles in other assemblies are not scanned.
                configure.AddMaps(Assembly.GetEntryAssembly());
            });
            Mapper = config.CreateMapper();
        }

        public static IMapper Mapper { get; private set; }

        public static Y Map<T, Y>(this T obj) => Mapper.Map<T, Y>(obj);

        public static void Map<T, Y>(this T obj, Y destination) => Mapper.Map<T, Y>(obj, destination);
    }

    public abstract class ProfileHelper : Profile
    {
        protected ProfileHelper()
        {
        }
    }
}
