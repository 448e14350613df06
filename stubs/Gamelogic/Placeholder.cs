// placeholder, replaced by the Gamelogic stand-in
