// The namespaces of the antivirus add-on's libraries that the backup database tool imports without
// using a class of them.
namespace AC.Protection.Contracts { }
namespace AC.Protection.Contracts.Protection { }
namespace AC.Protection.GlobalSetting.Constants { }
namespace AC.Protection.GlobalSetting.Protection { }
namespace AC.Protection.Tool { }
