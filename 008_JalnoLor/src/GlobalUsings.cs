global using I2CCommManager = JalnoLor.I2CCommManager;
