// Namespaces that files import and that hold nothing those files use.
namespace ActionEvents { }
namespace Easy { }
namespace Telvonor { }
namespace com.u3d.bases.display.character { }
namespace Main { }
namespace Common { }
namespace Game.Animators { }
