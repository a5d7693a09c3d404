CREATE TABLE TableWeather (City varchar(50), ShortMessage varchar(80));
INSERT INTO TableWeather VALUES ('Oslo', 'Snow'), ('Rome', 'Sunny'), ('Paris', 'Rain');
GO
CREATE PROCEDURE UpdateTableWeather @city varchar(50), @shortMessage varchar(80)
AS UPDATE TableWeather SET ShortMessage = @shortMessage WHERE City = @city
