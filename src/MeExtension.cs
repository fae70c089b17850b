// Namespaces that PreLoadAsset, LanguageControl, ParentModelsRote and HolographyControl_For_Main import.
namespace MeExtension
{
}

namespace HuntingTask
{
}
